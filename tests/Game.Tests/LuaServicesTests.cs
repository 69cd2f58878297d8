/*
 * Boots the game once per test on a private temp copy of the packaged content, then drives the
 * Lua-facing services from Lua chunks and C# calls and checks what the Lua callbacks print.
 * Console output is redirected into a StringWriter before boot, so every assertion reads the
 * accumulated log through Log, Count and WaitFor. HTTP tests first call Serve, which binds an
 * HttpListener to a free loopback port, records each request in hits and holds /slow until the
 * release gate opens. Lua code is run either through Run, which rewrites one chunk file and loads
 * it, or through CallLuaFunction on functions earlier chunks defined, since the Lua state keeps
 * its globals across chunks. Time-driven services advance only through Frames, which adds game
 * time, while WaitFor steps frames without adding time. Dispose restores the console, opens the
 * gate, closes the server and deletes the temp folder.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>
/// The services Lua reaches through the wraps, in the game booted by the Player on a copy of the
/// packaged content: HTTP against a loopback server, the message bus, UI and animation events,
/// timers and per-frame callbacks. Lua callbacks print; the tests read the console.
/// </summary>
[Collection("Engine")]
public class LuaServicesTests : IDisposable
{
    /// <summary>
    /// Response body for /image.png, which the texture requests load as a Texture2D.
    /// </summary>
    static readonly byte[] Png = { 0x89, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 3, 0, 0, 0, 2 };
    /// <summary>
    /// Everything printed from boot onward accumulates here, so assertions that need only later
    /// output take a mark of its length first.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// Captured at field initialisation, before the constructor redirects the console, so Dispose
    /// can put it back.
    /// </summary>
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// A unique folder per test instance holds both the copied Assets and the Persistent folder,
    /// and Dispose deletes it recursively.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "services-tests-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Each answered request as "METHOD path body". It is concurrent because Answer runs on pool
    /// threads while the test thread reads it.
    /// </summary>
    readonly ConcurrentQueue<string> hits = new ConcurrentQueue<string>();
    /// <summary>
    /// Holds /slow answers. It stays unset until a test or Dispose sets it, and Answer waits on it
    /// at most 5000 ms.
    /// </summary>
    readonly ManualResetEventSlim release = new ManualResetEventSlim();
    readonly LuaScriptMgr lua;
    /// <summary>
    /// Null until Serve runs, so Dispose closes it only for tests that started it.
    /// </summary>
    HttpListener server;

    public LuaServicesTests()
    {
        // Engine state is reset before the console is redirected and the game boots; the Engine
        // collection keeps these tests from running in parallel with each other.
        Engine.Reset();
        // Redirected before boot so that the login-page line awaited below lands in output.
        Console.SetOut(output);
        string assets = Path.Combine(dir, "Assets");
        // Copies every packaged file with its relative path kept, so files the tests add and
        // anything the game writes stay inside the temp folder.
        foreach (string f in Directory.GetFiles(BootTests.Assets, "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(assets, Path.GetRelativePath(BootTests.Assets, f));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(f, to);
        }
        // The test's Lua script lives beside the test project, one level above the asset root, and
        // is placed in luaEn under StreamingAssets so that DoFile("LuaServices") finds it by name.
        File.Copy(Path.Combine(BootTests.Assets, "../tests/Game.Tests/LuaServices.lua"), assets + "/StreamingAssets/luaEn/LuaServices.lua");
        // Boots with the copied assets, a persistent folder inside the temp directory and the
        // LinuxPlayer platform name; the two nulls are passed as they stand.
        Program.Setup(assets, Path.Combine(dir, "Persistent"), "LinuxPlayer", null, null);
        // Runs frames until the login page reports entry, and on failure shows the whole boot log.
        Assert.True(BootTests.RunUntil(output, "LoginPage.EnterPage"), output.ToString());
        // The Lua manager exists only after boot, so it is read last.
        lua = ioo.gameManager.uluaMgr;
    }

    public void Dispose()
    {
        // The console is restored first, so it is back even if a later cleanup step throws.
        Console.SetOut(console);
        // Lets any Answer still blocked on /slow finish at once instead of holding a pool thread
        // for up to five seconds.
        release.Set();
        // Closing the listener makes the pending GetContextAsync throw, which the catch in Serve
        // turns into the end of the accept loop.
        if (server != null) server.Close();
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Rebuilt from the writer on every read, so each check sees all output up to that moment.
    /// </summary>
    string Log { get { return output.ToString(); } }
    /// <summary>
    /// Counts literal, non-overlapping occurrences anywhere in the log, not whole lines. Callers
    /// add "\n" where a match must end a line, as Count("update\n") does.
    /// </summary>
    int Count(string line) { return Regex.Matches(Log, Regex.Escape(line)).Count; }

    // A chunk of Lua run from the data folder, as the game runs its files.
    object[] Run(string chunk)
    {
        // Overwrites the same file on each call. Globals the chunk defines stay in the Lua state,
        // so later calls to CallLuaFunction can reach them.
        File.WriteAllText(Util.DataPath + "luaEn/chunk.lua", chunk);
        return lua.DoFile("chunk");
    }

    /// <summary>
    /// Each frame adds the given game time and then steps once, so Frames(4, 0.5f) advances two
    /// seconds over four steps.
    /// </summary>
    void Frames(int n, float seconds)
    {
        for (int i = 0; i < n; i++) { Engine.AddTime(seconds); Engine.Step(); }
    }

    // Runs frames until the log holds the line; no game time is added, so no request goes stale.
    bool WaitFor(string line)
    {
        // Polls every 2 ms for up to five wall-clock seconds. HTTP answers arrive on other threads
        // and reach Lua only during a step. Because no game time passes, the mediator's staleness
        // limit, which the slow-URL test trips with a single 41-second frame, is never reached
        // here.
        for (DateTime until = DateTime.Now.AddSeconds(5); DateTime.Now < until && !Log.Contains(line); Thread.Sleep(2)) Engine.Step();
        return Log.Contains(line);
    }

    // The loopback server: /image.png is a PNG head of 3x2, /missing answers 404, /slow waits for
    // release, anything else "hello".
    string Serve()
    {
        // Binding port 0 makes the OS pick a free port. The probe is stopped before HttpListener
        // takes the port, so this only finds a port and does not reserve it.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        server = new HttpListener();
        server.Prefixes.Add(url);
        server.Start();
        Task.Run(async () =>
        {
            // Each request is answered on its own task so that a held /slow request does not block
            // the others. The loop ends only when Close makes GetContextAsync throw.
            try { while (true) { HttpListenerContext c = await server.GetContextAsync(); _ = Task.Run(() => Answer(c)); } }
            catch (Exception) { }
        });
        return url;
    }

    void Answer(HttpListenerContext c)
    {
        string path = c.Request.Url.AbsolutePath;
        // The body is read in full before answering. A form post is recorded as, for example,
        // "POST /form name=player".
        hits.Enqueue(c.Request.HttpMethod + " " + path + " " + new StreamReader(c.Request.InputStream).ReadToEnd());
        // Only /slow waits. If the gate is never set, the wait times out after 5000 ms and the
        // request is still answered with 200 and "hello".
        if (path == "/slow") release.Wait(5000);
        // Uses a prefix match, so /missing, /missing.png and /missing/form all get 404, with the
        // same "hello" body.
        c.Response.StatusCode = path.StartsWith("/missing") ? 404 : 200;
        c.Response.OutputStream.Write(path == "/image.png" ? Png : Encoding.UTF8.GetBytes("hello"));
        c.Response.Close();
    }

    [Fact]
    public void TheServicesScriptPrintsEachCallbackWithItsArgumentsAndNothingAfterRemoval()
    {
        // The server must be up before the script starts, since Start receives its URL and issues
        // requests at once.
        string url = Serve();
        GameObject button = new GameObject("button");
        CoroutineComponent runner = new GameObject("runner").AddComponent<CoroutineComponent>();
        lua.DoFile("LuaServices");
        lua.CallLuaFunction("LuaServices.Start", url, button, runner);
        CSFrameMessager.Notify("LuaServices", "from C#");
        UIEventListener.Get(button).OnClick();
        // The three HTTP answers are awaited before any game time is added, so none of them can go
        // stale.
        Assert.True(WaitFor("http\tget") && WaitFor("http\ttexture") && WaitFor("http\tform"), Log);
        // Four half-second frames give the script's delayed call its chance to run, and the test
        // expects exactly three ticks from it.
        Frames(4, 0.5f);
        Assert.Contains("http\tget\t" + url + "text\thello\tnil", Log);
        Assert.Contains("http\ttexture\t" + url + "image.png\t (UnityEngine.Texture2D)\tnil", Log);
        Assert.Contains("http\tform\t" + url + "form\thello\tnil", Log);
        Assert.Contains("POST /form name=player", hits);
        Assert.Contains("message\tfrom lua", Log);
        Assert.Contains("message\tfrom C#", Log);
        Assert.Contains("click\tbutton (UnityEngine.GameObject)\textra", Log);
        Assert.Equal(3, Count("delay\ttick"));

        // Everything after this mark comes from the calls after Stop, so the DoesNotContain checks
        // ignore earlier lines.
        int mark = Log.Length;
        lua.CallLuaFunction("LuaServices.Stop", button);
        CSFrameMessager.Notify("LuaServices", "late");
        UIEventListener.Get(button).OnClick();
        Frames(4, 0.5f);
        string after = Log.Substring(mark);
        Assert.Contains("removed", after);
        Assert.DoesNotContain("message", after);
        Assert.DoesNotContain("click", after);
        Assert.DoesNotContain("delay", after);
    }

    [Fact]
    public void LuaGetsTheTextTextureAndFormAnswersWithItsArguments()
    {
        string url = Serve();
        // Arguments given after the callback come back after url, result and err. For example,
        // AddRequest(url..'text', OnHttp, 'get', 1) ends up printing "http get 1 <url>text hello
        // nil", separated by tabs.
        Run("Got = {} function OnHttp(url, result, err, kind, n) Got[kind] = result print('http', kind, n, url, result, err) end\n" +
            "LuaHttpMediator.AddRequest('" + url + "text', OnHttp, 'get', 1)\n" +
            "LuaHttpMediator.AddTexture2DRequest('" + url + "image.png', OnHttp, 'texture', 2)\n" +
            "LuaHttpMediator.AddFormRequest('" + url + "form', { name = 'player', score = 5 }, OnHttp, 'form', 3)");
        Assert.True(WaitFor("http\tget") && WaitFor("http\ttexture") && WaitFor("http\tform"), Log);
        Assert.Contains("http\tget\t1\t" + url + "text\thello\tnil", Log);
        Assert.Contains("http\tform\t3\t" + url + "form\thello\tnil", Log);
        // Field order in the form body is not checked; the test only requires that both fields are
        // present.
        Assert.Contains(hits, h => h.StartsWith("POST /form") && h.Contains("name=player") && h.Contains("score=5"));
        // Got keeps each result by kind, so the texture goes back to C# as a Texture2D whose width
        // comes from the served image bytes.
        Assert.Equal(3, ((Texture2D)Run("return Got.texture")[0]).width);
    }

    [Fact]
    public void RequestsToOneUrlShareOneAnswerAndAnsweredOrStaleEntriesAreDropped()
    {
        string url = Serve();
        // Ask adds A and then B for one URL, and a third request repeats A with 3. The assertions
        // expect a single server hit, with A answered once with its latest argument and B with 2.
        Run("function A(url, result, err, n) print('A', result, n) end function B(url, result, err, n) print('B', result, n) end\n" +
            "function Ask(path, n) LuaHttpMediator.AddRequest('" + url + "' .. path, A, n) LuaHttpMediator.AddRequest('" + url + "' .. path, B, n + 1) end\n" +
            "Ask('text', 1) LuaHttpMediator.AddRequest('" + url + "text', A, 3)");
        Assert.True(WaitFor("B\thello\t2"), Log);
        Assert.Contains("A\thello\t3", Log);
        Assert.DoesNotContain("A\thello\t1", Log);
        Assert.Single(hits);
        // Once a URL has been answered, its entry is gone from the mediator.
        Assert.False(LuaHttpMediator.isUrlRequesting(url + "text"));
        // A new Ask after that answer sends a new request, which takes the hit count to two.
        Run("Ask('text', 4)");
        Assert.True(WaitFor("B\thello\t5"), Log);
        Assert.Equal(2, hits.Count);

        // /slow stays held while the gate is closed. One step sends the request, and a single
        // frame adding 41 seconds must drop it as stale.
        Run("Ask('slow', 6)");
        Engine.Step();
        Assert.True(LuaHttpMediator.isUrlRequesting(url + "slow"));
        Frames(1, 41);
        Assert.False(LuaHttpMediator.isUrlRequesting(url + "slow"));
        release.Set();
        // Waits until no GameHttp on the pool object is still requesting, so the late answer has
        // been handled before the check that A's argument 6 never printed.
        GameHttp[] pool = GameObject.Find("GameHttpRequest").GetComponents<GameHttp>();
        for (DateTime until = DateTime.Now.AddSeconds(5); DateTime.Now < until && pool.Any(h => h.IsRequest); Thread.Sleep(2)) Engine.Step();
        Assert.DoesNotContain("\t6", Log);
    }

    [Fact]
    public void ACallbackThatAsksForItsUrlAgainGetsTheNextAnswerToo()
    {
        string url = Serve();
        // Again asks for its own URL again while being answered. The three server hits show that
        // each re-request started a fresh request rather than joining the one being answered.
        Run("N = 0 function Again(url, result, err) N = N + 1 print('again', N, result) if N < 3 then LuaHttpMediator.AddRequest(url, Again) end end\n" +
            "LuaHttpMediator.AddRequest('" + url + "text', Again)");
        Assert.True(WaitFor("again\t3\thello"), Log);
        Assert.Equal(3, hits.Count);
    }

    [Fact]
    public void AFailingRequestAnswersLuaWithItsError()
    {
        string url = Serve();
        // All three paths begin with /missing, so each gets 404. The expected lines show an empty
        // result (nothing between the tabs) and "404 Not Found" as err.
        Run("function OnHttp(url, result, err, kind) print('http', kind, result, err) end\n" +
            "LuaHttpMediator.AddRequest('" + url + "missing', OnHttp, 'get')\n" +
            "LuaHttpMediator.AddTexture2DRequest('" + url + "missing.png', OnHttp, 'texture')\n" +
            "LuaHttpMediator.AddFormRequest('" + url + "missing/form', { a = 1 }, OnHttp, 'form')");
        Assert.True(WaitFor("http\tget\t\t404 Not Found"), Log);
        Assert.True(WaitFor("http\ttexture\t\t404 Not Found"), Log);
        Assert.True(WaitFor("http\tform\t\t404 Not Found"), Log);
    }

    [Fact]
    public void MessagesReachLuaListenersByFunctionAndByNameUntilRemoved()
    {
        // OnScore is registered twice, but the counts expect one call per notify.
        // 'Listener.OnScore' is registered by its dotted name, and notifies from both Lua and C#
        // must reach both listeners.
        Run("Listener = { OnScore = function(...) print('by name', ...) end }\n" +
            "function OnScore(...) print('by function', ...) end\n" +
            "CSFrameMessager.RegisterLuaMessageListener('score', OnScore)\n" +
            "CSFrameMessager.RegisterLuaMessageListener('score', OnScore)\n" +
            "CSFrameMessager.RegisterLuaMessageListener('score', 'Listener.OnScore')\n" +
            "CSFrameMessager.Notify('score', 'lua', 5)");
        CSFrameMessager.Notify("score", "C#", 6);
        Assert.Equal(1, Count("by function\tlua\t5"));
        Assert.Equal(1, Count("by function\tC#\t6"));
        Assert.Equal(2, Count("by name"));
        Assert.Equal(1, Count("by name\tlua\t5"));
        Assert.Equal(1, Count("by name\tC#\t6"));
        // After both removals the by-name count stays at two and the "late" notify prints nothing.
        Run("CSFrameMessager.RemoveLuaMessageListener('score', OnScore) CSFrameMessager.RemoveLuaMessageListener('score', 'Listener.OnScore')");
        CSFrameMessager.Notify("score", "late");
        Assert.Equal(2, Count("by name"));
        Assert.DoesNotContain("late", Log);
    }

    [Fact]
    public void AHandlerRemovedDuringDispatchIsNotCalledAndIsGoneAfterwards()
    {
        // During the first click, First removes Second and then itself. Second must never run, and
        // the second click finds no handlers. M1 removes M2 during its own dispatch, so M2 never
        // runs while M1 runs on both notifies.
        Run("function First(go) print('first') EventUtil.RemoveClickHandler(go, Second) EventUtil.RemoveClickHandler(go, First) end\n" +
            "function Second() print('second') end\n" +
            "function Add(go) EventUtil.AddClickHandler(go, First) EventUtil.AddClickHandler(go, Second) end\n" +
            "function M1() print('m1') CSFrameMessager.RemoveLuaMessageListener('m', M2) end function M2() print('m2') end\n" +
            "CSFrameMessager.RegisterLuaMessageListener('m', M1) CSFrameMessager.RegisterLuaMessageListener('m', M2)");
        GameObject button = new GameObject("button");
        lua.CallLuaFunction("Add", button);
        UIEventListener.Get(button).OnClick();
        UIEventListener.Get(button).OnClick();
        CSFrameMessager.Notify("m");
        CSFrameMessager.Notify("m");
        Assert.Equal(1, Count("first"));
        Assert.Equal(0, Count("second"));
        Assert.Equal(2, Count("m1"));
        Assert.Equal(0, Count("m2"));
    }

    // C# that a Lua handler calls and that changes a toggle on the handler's object, so that the
    // toggle's change event runs inside the click.
    static int FlipToggle(IntPtr L)
    {
        // Lua stack slot 1 holds the GameObject. Flipping the toggle's value raises its change
        // event while the click is still being dispatched. Returning 0 gives Lua no results.
        UIToggle toggle = LuaScriptMgr.GetUnityObject<GameObject>(L, 1).GetComponent<UIToggle>();
        toggle.value = !toggle.value;
        return 0;
    }

    [Fact]
    public void AClickHandlerThatChangesItsToggleMayRemoveAnotherClickHandler()
    {
        // Adds the function as TestUI.Flip in the live Lua state that Run uses.
        LuaScriptMgr.RegisterLib(lua.lua.L, "TestUI", typeof(LuaServicesTests), new[] { new LuaMethod("Flip", FlipToggle) }, null, typeof(object));
        // Each click runs First, whose flip prints "changed" from inside the click before Second
        // is removed; Third still runs. Two clicks give first 2, changed 2, second 0 and third 2.
        Run("function First(go) print('first') TestUI.Flip(go) EventUtil.RemoveClickHandler(go, Second) end\n" +
            "function Second() print('second') end function Third() print('third') end function Changed() print('changed') end\n" +
            "function Add(go) EventUtil.AddToggleChangeHandler(go, Changed)\n" +
            " EventUtil.AddClickHandler(go, First) EventUtil.AddClickHandler(go, Second) EventUtil.AddClickHandler(go, Third) end");
        GameObject button = new GameObject("button");
        button.AddComponent<UIToggle>();
        lua.CallLuaFunction("Add", button);
        UIEventListener.Get(button).OnClick();
        UIEventListener.Get(button).OnClick();
        Assert.Equal(2, Count("first"));
        Assert.Equal(2, Count("changed"));
        Assert.Equal(0, Count("second"));
        Assert.Equal(2, Count("third"));
    }

    [Fact]
    public void NGuiTweenAndITweenEventsReachLuaWithTheirArgumentsBeforeTheExtraOnes()
    {
        // Pairs holds the add and remove names exactly as EventUtil spells them. Each handler
        // prints the add name and then every argument joined by spaces, with vector tables shown
        // as "x,y". Every handler is registered with the extra argument 'extra'.
        Run("Pairs = { {'AddToolTipHandler', 'RemoveToolTipHandler'}, {'AddkeyHandler', 'RemoveKeyHandler'}, {'AddDropHandler', 'RemoveDropHandler'},\n" +
            " {'AddDragEndHandler', 'RemoveDragEndHandler'}, {'AddDragOutHandler', 'RemoveDragOutHandler'}, {'AddDragOverHandler', 'RemoveDragOverHandler'},\n" +
            " {'AddDragHandler', 'RemoveDragHandler'}, {'AddDragStartHandler', 'RemoveDragStartHandler'}, {'AddScrollHandler', 'RemoveScrollHandler'},\n" +
            " {'AddPressHandler', 'RemovePressHandler'}, {'AddHoverHandler', 'RemoveHoverHandler'}, {'AddDoubleClickHandler', 'RemoveDoubleClickHandler'},\n" +
            " {'AddClickHandler', 'RemoveClickHandler'}, {'AddOnSelectHandler', 'RemovenSelectHandler'}, {'AddInputSubmitHandler', 'RemovenInputSubmitHandler'},\n" +
            " {'AddToggleChangeHandler', 'RemovenToggleChangeHandler'}, {'AddSliderChangeHandler', 'RemovenSliderChangeHandler'}, {'AddScorllEnd', 'RemoveScorllEnd'},\n" +
            " {'AddOnTweenHandler', 'RemoveTweenHandler'}, {'AddOnTweenPositionHandler', 'RemoveTweenPositionHandler'},\n" +
            " {'AddITweenCompleteHandler', 'RemoveITweenCompleteHandler'}, {'AddITweenUpdateHandler', 'RemoveITweenUpdateHandler'}, {'AddITweenTurnHandler', 'RemoveITweenTurnHandler'} }\n" +
            "local function text(v) if type(v) == 'table' then return v.x .. ',' .. v.y end return tostring(v) end\n" +
            "function On(name) return function(...) local t = {} for i = 1, select('#', ...) do t[i] = text((select(i, ...))) end print('event', name, table.concat(t, ' ')) end end\n" +
            "H = { destroy = On('destroy') } for _, p in ipairs(Pairs) do H[p[1]] = On(p[1]) end\n" +
            "function AddAll(go) for _, p in ipairs(Pairs) do EventUtil[p[1]](go, H[p[1]], 'extra') end EventUtil.AddDestoryHandler(go, H.destroy, 'extra') end\n" +
            "function RemoveAll(go) for _, p in ipairs(Pairs) do EventUtil[p[2]](go, H[p[1]]) end end");
        // The SFX_Button clip is added before the events are raised. The raised events are then
        // expected to place it in the SFX play list, which is checked after them.
        ioo.gameManager.audioMgr.audioList.AddAudioClip(new AudioClip { name = "SFX_Button" });
        GameObject ui = new GameObject("ui"), other = new GameObject("other");
        UIInput input = ui.AddComponent<UIInput>();
        UIToggle toggle = ui.AddComponent<UIToggle>();
        UISlider slider = ui.AddComponent<UISlider>();
        ui.AddComponent<UIPanel>();
        UIScrollView scroll = ui.AddComponent<UIScrollView>();
        // Both the tween and the iTween path last 0.1 s, so the two 0.2 s frames after raise let
        // them finish and fire their events.
        ui.AddComponent<TweenPosition>().duration = 0.1f;
        iTween.MoveTo(ui, iTween.Hash("path", new[] { Vector3.one, Vector3.zero }, "time", 0.1f));
        lua.CallLuaFunction("AddAll", ui);
        UIEventListener events = UIEventListener.Get(ui);
        // Raises every listener directly, then submits the input, flips the toggle, changes the
        // slider and invokes the scroll view's stop callback, so the control events fire as well.
        Action raise = () =>
        {
            events.OnTooltip(true); events.OnKey(KeyCode.A); events.OnDrop(other); events.OnDragEnd(); events.OnDragOut(other);
            events.OnDragOver(other); events.OnDrag(new Vector2(1, 2)); events.OnDragStart(); events.OnScroll(0.5f); events.OnPress(true);
            events.OnHover(false); events.OnDoubleClick(); events.OnClick(); events.OnSelect(true);
            input.Submit(); toggle.value = !toggle.value; slider.value = slider.value / 2; scroll.onStoppedMoving?.Invoke();
        };
        raise();
        Frames(2, 0.2f);
        // Each expected line must end in "\n", which makes 'extra' the last argument printed. Most
        // events pass the object's own arguments first; the iTween turn event also puts 1 before
        // 'extra'.
        foreach (string line in new[] { "AddToolTipHandler\tui (UnityEngine.GameObject) true extra", "AddkeyHandler\tui (UnityEngine.GameObject) A extra",
            "AddDropHandler\tui (UnityEngine.GameObject) other (UnityEngine.GameObject) extra", "AddDragEndHandler\tui (UnityEngine.GameObject) extra",
            "AddDragOutHandler\tui (UnityEngine.GameObject) other (UnityEngine.GameObject) extra",
            "AddDragOverHandler\tui (UnityEngine.GameObject) other (UnityEngine.GameObject) extra",
            "AddDragHandler\tui (UnityEngine.GameObject) 1.0,2.0 extra", "AddDragStartHandler\tui (UnityEngine.GameObject) extra",
            "AddScrollHandler\tui (UnityEngine.GameObject) 0.5 extra", "AddPressHandler\tui (UnityEngine.GameObject) true extra",
            "AddHoverHandler\tui (UnityEngine.GameObject) false extra", "AddDoubleClickHandler\tui (UnityEngine.GameObject) extra",
            "AddClickHandler\tui (UnityEngine.GameObject) extra", "AddOnSelectHandler\tui (UnityEngine.GameObject) true extra",
            "AddInputSubmitHandler\tui (UnityEngine.GameObject) extra", "AddToggleChangeHandler\tui (UnityEngine.GameObject) extra",
            "AddSliderChangeHandler\tui (UnityEngine.GameObject) extra", "AddScorllEnd\tui (UnityEngine.GameObject) extra",
            "AddOnTweenHandler\tui (UnityEngine.GameObject) extra", "AddOnTweenPositionHandler\tui (UnityEngine.GameObject) extra",
            "AddITweenCompleteHandler\tui (UnityEngine.GameObject) extra", "AddITweenUpdateHandler\tui (UnityEngine.GameObject) extra",
            "AddITweenTurnHandler\tui (UnityEngine.GameObject) 1 extra" })
            Assert.True(Log.Contains("event\t" + line + "\n"), line + "\n" + Log);
        Assert.True(ioo.gameManager.audioMgr.SFXPlayList.ContainsKey("SFX_Button"));

        // Removal covers only the pairs, so the destroy handler stays registered for the check at
        // the end.
        lua.CallLuaFunction("RemoveAll", ui);
        int mark = Log.Length;
        raise();
        Frames(1, 0.2f);
        Assert.DoesNotContain("event", Log.Substring(mark));
        // Destroy takes effect on the following step, and only then does the destroy handler
        // print.
        UnityEngine.Object.Destroy(ui);
        Engine.Step();
        Assert.Contains("event\tdestroy\tui (UnityEngine.GameObject) extra", Log.Substring(mark));
    }

    [Fact]
    public void AnimationEventsReachLuaAfterTheRegisteredArgumentsUntilRemoved()
    {
        // The expected lines put 'extra' after the GameObject and before any value the message
        // carries.
        Run("function OnEvent(...) print('anim', ...) end\n" +
            "function Add(go) AnimationEventUtil.AddEventNativeFunc(go, OnEvent, 'extra') end\n" +
            "function Remove(go) AnimationEventUtil.RemoveEventNativeFunc(go, OnEvent) end");
        GameObject hero = new GameObject("hero");
        lua.CallLuaFunction("Add", hero);
        Action play = () =>
        {
            // Five messages: one with no value, then an int, a float, a string and a Transform.
            // Each value is expected after 'extra'.
            hero.SendMessage("CallbackDefine"); hero.SendMessage("CallbackInt", 7); hero.SendMessage("CallbackFloat", 0.5f);
            hero.SendMessage("CallbackString", "hit"); hero.SendMessage("CallbackObject", hero.transform);
        };
        play();
        Assert.Contains("anim\thero (UnityEngine.GameObject)\textra\n", Log);
        Assert.Contains("anim\thero (UnityEngine.GameObject)\textra\t7\n", Log);
        Assert.Contains("anim\thero (UnityEngine.GameObject)\textra\t0.5\n", Log);
        Assert.Contains("anim\thero (UnityEngine.GameObject)\textra\thit\n", Log);
        Assert.Contains("anim\thero (UnityEngine.GameObject)\textra\thero (UnityEngine.Transform)\n", Log);
        lua.CallLuaFunction("Remove", hero);
        int mark = Log.Length;
        play();
        Assert.DoesNotContain("anim", Log.Substring(mark));
    }

    [Fact]
    public void AnimationHandlersMayRemoveThemselvesWhileCalledAndGoWithTheirObject()
    {
        // Once removes itself on its first call. Weak holds f by weak key, so after a full
        // collection Held reports whether anything else still references f.
        Run("function Once(go) print('once') AnimationEventUtil.RemoveEventNativeFunc(go, Once) end function Each() print('each') end\n" +
            "Weak = setmetatable({}, { __mode = 'k' })\n" +
            "function Add(go) AnimationEventUtil.AddEventNativeFunc(go, Once) AnimationEventUtil.AddEventNativeFunc(go, Each)\n" +
            " local f = function() end Weak[f] = true AnimationEventUtil.AddEventNativeFunc(go, f) end\n" +
            "function Held() collectgarbage() return next(Weak) ~= nil end");
        GameObject hero = new GameObject("hero");
        lua.CallLuaFunction("Add", hero);
        hero.SendMessage("CallbackDefine");
        hero.SendMessage("CallbackDefine");
        Assert.Equal(1, Count("once"));
        Assert.Equal(2, Count("each"));
        // While hero lives, its registration keeps f alive.
        Assert.Equal(true, lua.CallLuaFunction("Held")[0]);
        UnityEngine.Object.Destroy(hero);
        Engine.Step();
        // After the destroy has taken effect, f must be collectable, which shows the registrations
        // went with the object.
        Assert.Equal(false, lua.CallLuaFunction("Held")[0]);
    }

    [Fact]
    public void CallsRunInDelayOrEachFrameForTheirCountOrUntilRemovedOrPopped()
    {
        // Three asks for three ticks and Forever for zero, which keeps ticking until removed; both
        // use a 0.5 s interval. Frame is pushed with a count of 2.
        Run("function Tick(tag) print('tick', tag) end function Frame(n) print('frame', n) end\n" +
            "function Start(runner)\n" +
            " Three = runner:PushLuaFunctionCallRunInDelay(Tick, 3, 0.5, 'three')\n" +
            " Forever = runner:PushLuaFunctionCallRunInDelay(Tick, 0, 0.5, 'forever')\n" +
            " runner:PushLuaFunctionCallRunInFrame(Frame, 2, 'f')\n" +
            "end\n" +
            "function Stop(runner) print('removed', runner:RemoveCall(Forever), runner:RemoveCall(Three)) end\n" +
            "function Pop(runner) runner:PushLuaFunctionCallRunInDelay(Tick, 0, 0.5, 'first') runner:PushLuaFunctionCallRunInDelay(Tick, 0, 0.5, 'second') runner:PopLuaFunctionCallRunInDelay() end");
        CoroutineComponent runner = new GameObject("runner").AddComponent<CoroutineComponent>();
        lua.CallLuaFunction("Start", runner);
        // Five half-second frames give Three its three ticks and Forever five. Frame is expected
        // to print "frame 0" twice.
        Frames(5, 0.5f);
        Assert.Equal(3, Count("tick\tthree"));
        Assert.Equal(5, Count("tick\tforever"));
        Assert.Equal(2, Count("frame\t0"));
        lua.CallLuaFunction("Stop", runner);
        // Removing Forever returns true. Removing Three returns false because it has already used
        // up its count.
        Assert.Contains("removed\ttrue\tfalse", Log);
        // After the pop, 'first' never ticks and 'second' ticks over the next two frames, so the
        // pop removed the earlier of the two.
        lua.CallLuaFunction("Pop", runner);
        Frames(2, 0.5f);
        Assert.Equal(5, Count("tick\tforever"));
        Assert.Equal(0, Count("tick\tfirst"));
        Assert.Equal(2, Count("tick\tsecond"));
        // Clears what remains, so 'second' stays at two ticks.
        runner.PopAllLuaFunctionRunInDelay();
        Frames(2, 0.5f);
        Assert.Equal(2, Count("tick\tsecond"));
    }

    [Fact]
    public void UpdateAndFixedUpdateCallTheirLuaFunctionEachFrameWhileSet()
    {
        // Setting a field to nil stops its calls. Three frames with the callbacks set and two with
        // them cleared should give three lines of each.
        Run("function Set(update, fixed, on) update.updateCallBack = on and function() print('update') end or nil\n" +
            " fixed.fixupdateCallBack = on and function() print('fixed') end or nil end");
        GameObject go = new GameObject("loop");
        CallLuaFunctionUpdate update = go.AddComponent<CallLuaFunctionUpdate>();
        CallLuaFunctionFixUpdate fixedUpdate = go.AddComponent<CallLuaFunctionFixUpdate>();
        lua.CallLuaFunction("Set", update, fixedUpdate, true);
        Frames(3, 0.02f);
        lua.CallLuaFunction("Set", update, fixedUpdate, false);
        Frames(2, 0.02f);
        Assert.Equal(3, Count("update\n"));
        Assert.Equal(3, Count("fixed\n"));
    }

    [Fact]
    public void TriggersReachLuaWhileTheControllerIsOn()
    {
        // Each callback prints its key and then its arguments. The expected arguments are the
        // zone's GameObject, the collider and true.
        Run("function Set(t) for _, k in ipairs({'Enter', 'Exit', 'Stay'}) do t['Trigger' .. k .. 'Callback'] = function(...) print(k, ...) end end end\n" +
            "function Pause(t) t.TriggerController = false end");
        GameObject zone = new GameObject("zone");
        ColliderTriggerEventLuaCallBack trigger = zone.AddComponent<ColliderTriggerEventLuaCallBack>();
        BoxCollider coin = new GameObject("coin").AddComponent<BoxCollider>();
        lua.CallLuaFunction("Set", trigger);
        // OnTriggerStay is sent second, but each key is only checked for presence, not order.
        foreach (string m in new[] { "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit" }) zone.SendMessage(m, coin);
        foreach (string k in new[] { "Enter", "Stay", "Exit" }) Assert.Contains(k + "\tzone (UnityEngine.GameObject)\tcoin (UnityEngine.BoxCollider)\ttrue", Log);
        // Once TriggerController is false, a new enter must not reach Lua.
        lua.CallLuaFunction("Pause", trigger);
        int mark = Log.Length;
        zone.SendMessage("OnTriggerEnter", coin);
        Assert.DoesNotContain("Enter", Log.Substring(mark));
    }

    [Fact]
    public void SliderAndToggleChangesCallThePanelsLua()
    {
        // LuaCallBackPanelName selects the Lua table Shop, whose OnSliderChange and
        // OnToggleValueChange receive the control and its new value.
        Run("Shop = {} function Shop.OnSliderChange(slider, v) print('slider', slider, v) end\n" +
            "function Shop.OnToggleValueChange(toggle, v) print('toggle', toggle, v) end");
        // Wired as the panel's prefab is: the control's onChange names the component's method.
        GameObject go = new GameObject("volume");
        UISlider slider = go.AddComponent<UISlider>();
        UIToggle toggle = go.AddComponent<UIToggle>();
        BaseLuaUISliderChangeCallLua call = go.AddComponent<BaseLuaUISliderChangeCallLua>();
        call.LuaCallBackPanelName = "Shop";
        // EventDelegate names the component's methods, so changing either control calls into Lua
        // at once, without a frame.
        EventDelegate.Add(slider.onChange, new EventDelegate(call, "OnSliderChange"));
        EventDelegate.Add(toggle.onChange, new EventDelegate(call, "OnToggleValueChange"));
        slider.value = 0.25f;
        toggle.value = true;
        Assert.Contains("slider\tvolume (UISlider)\t0.25", Log);
        Assert.Contains("toggle\tvolume (UIToggle)\ttrue", Log);
    }

    [Fact]
    public void AnITweenThatCompletesCallsTheLuaFunctionSetOnItsObject()
    {
        Run("function Set(c) c.OnCompleteLuaCallBack = function() print('tween done') end end");
        GameObject go = new GameObject("fish");
        lua.CallLuaFunction("Set", go.AddComponent<iTweenOnCompleteLuaCallBack>());
        // The move takes 0.3 s and its oncomplete names the component's iTweenOnComplete.
        iTween.MoveTo(go, iTween.Hash("position", Vector3.one, "time", 0.3f, "oncomplete", "iTweenOnComplete"));
        // After 0.2 s the tween is still running.
        Frames(1, 0.2f);
        Assert.DoesNotContain("tween done", Log);
        // By 0.6 s it has finished, and the Lua function must have run exactly once.
        Frames(2, 0.2f);
        Assert.Equal(1, Count("tween done"));
    }
}
