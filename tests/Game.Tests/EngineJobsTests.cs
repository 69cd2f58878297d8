/*
 * Tests engine-side components on the test engine: MLoading light patterns, float flooring,
 * tree-search extensions, GameDebug's filter, prefabs from a JSON asset bundle, sprite-sheet
 * animation, camera depth, viewport and screen sizing, bullet materials and the audio list. The
 * constructor resets the engine and points its data and persistent paths at a new temporary
 * folder. The Engine collection keeps these tests from running in parallel with the boot tests,
 * which use the same engine. Game time moves only through Engine.AddTime followed by Engine.Step,
 * so each test sets exactly how much time a frame sees.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using PrinoTor.Obnonex.MJ.Audio;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[Collection("Engine")]
public class EngineJobsTests
{
    public EngineJobsTests()
    {
        string dir = Path.Combine(Path.GetTempPath(), "engine-tests-" + Guid.NewGuid().ToString("N"));
        Engine.Reset();
        Engine.DataPath = Path.Combine(dir, "Assets");
        Engine.PersistentDataPath = Path.Combine(dir, "Persistent");
    }

    /// <summary>
    /// Gives the component count fresh objects as its GameObjects and returns them, so the test can
    /// read their activeSelf.
    /// </summary>
    static GameObject[] Lights(MLoading loading, int count)
    {
        var lights = new GameObject[count];
        for (int i = 0; i < count; i++) lights[i] = new GameObject("light" + i);
        loading.GameObjects = lights;
        return lights;
    }

    /// <summary>
    /// Writes 1 or 0 for each object's active state, in order; for example, 110 means the first two
    /// are lit.
    /// </summary>
    static string Lit(GameObject[] lights)
    {
        var sb = new StringBuilder();
        foreach (GameObject g in lights) sb.Append(g.activeSelf ? '1' : '0');
        return sb.ToString();
    }

    // Runs one frame after each wait and records which objects are lit, starting before the first frame.
    static List<string> Frames(GameObject[] lights, params float[] waits)
    {
        // The first entry is the state right after Load, before any frame, so the list has one
        // more entry than there are waits.
        var seen = new List<string> { Lit(lights) };
        foreach (float wait in waits)
        {
            Engine.AddTime(wait);
            Engine.Step();
            seen.Add(Lit(lights));
        }
        return seen;
    }

    [Fact]
    public void MLoadingArrowMovesALitPairAndPausesAtTheEnd()
    {
        var loading = new GameObject("loading").AddComponent<MLoading>();
        GameObject[] lights = Lights(loading, 3);
        // The expected pattern starts with the first two of three objects lit before any frame
        // runs.
        loading.Load();
        // 011 is held for an extra half step before 100 (only object 0 at index 0).
        Assert.Equal(new[] { "110", "011", "011", "100", "110" }, Frames(lights, 1.01f, 0.51f, 1.01f, 1.01f));
    }

    [Fact]
    public void MLoadingIncreaseLightsMoreEachStepThenNone()
    {
        var loading = new GameObject("loading").AddComponent<MLoading>();
        loading.mode = MLoading.Mode.Increase;
        loading.duration = 0.6f;
        GameObject[] lights = Lights(loading, 2);
        // The 1.01 and 0.51 waits land just past whole and half step boundaries rather than
        // exactly on them.
        loading.Load();
        // Steps last 5/3 of duration (1 s here); all lit is held half a step longer.
        Assert.Equal(new[] { "10", "11", "11", "00" }, Frames(lights, 1.01f, 0.51f, 1.01f));
    }

    [Fact]
    public void FloatToIntFloors()
    {
        // The result is floored, not truncated: -1.5 gives -2 where a cast to int would give -1.
        Assert.Equal(-2, (-1.5f).FloatToInt());
        Assert.Equal(1, 1.9f.FloatToInt());
    }

    [Fact]
    public void TransformAndGameObjectExtensionsSearchTheTree()
    {
        var root = new GameObject("Root");
        var a = new GameObject("PanelA");
        var b = new GameObject("ButtonOK");
        var c = new GameObject("Target");
        a.transform.parent = root.transform;
        b.transform.parent = a.transform;
        c.transform.parent = root.transform;
        var cam = b.AddComponent<Camera>();

        Assert.Equal(b.transform, root.transform.FindGameObjectTransformByName("ButtonOK"));
        // The search looks only below root: a grandchild is found, but root's own name gives null.
        Assert.Null(root.transform.FindGameObjectTransformByName("Root"));
        // Matching here ignores case and matches part of a name: lower-case buttonok finds
        // ButtonOK two levels down.
        Assert.Equal(b, root.FindInChildByContainStr("buttonok"));
        Assert.Equal(cam, root.GetCompentContainChild<Camera>());
        // b has a Camera itself, yet the parent search returns null, so b is skipped; for
        // Transform the search returns a's transform, whose parent is root.
        Assert.Null(b.GetCompentInParent<Camera>());
        Assert.Equal(root.transform, b.GetCompentInParent<Transform>().parent);
        // An object with no children matches on its own name.
        Assert.Equal(c, c.FindByContainStr("targ"));
    }

    [Fact]
    public void GameDebugAwakeResetsTheFilter()
    {
        GameDebug.Filter = "Net";
        new GameObject("debug").AddComponent<GameDebug>();
        Assert.Equal("Normal", GameDebug.Filter);
        GameDebug.Filter = "";
        // Awake replaces any filter with Normal, and an empty string assigned later also reads
        // back as Normal.
        Assert.Equal("Normal", GameDebug.Filter);
    }

    [Fact]
    public void GameDebugLogsAfterLuaClearsTheFilter()
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            // Lua's load compiles the string into a function; CallLuaFunction returns it as the
            // first result, and Call runs it.
            var lua = new LuaScriptMgr();
            ((LuaInterface.LuaFunction)lua.CallLuaFunction("load", "GameDebug.Filter = nil; GameDebug.Log('shown', 'Normal')")[0]).Call();
        }
        finally
        {
            Console.SetOut(console);
        }
        // After Lua sets the filter to nil, a Normal message is still logged and the filter reads
        // back as Normal.
        Assert.Contains(":  shown", output.ToString());
        Assert.Equal("Normal", GameDebug.Filter);
    }

    /// <summary>
    /// One GameObject named Gun on layer 5 with children a and b; GunControl's fields name children
    /// by path, so gunFire and gunList[1] both point at b.
    /// </summary>
    const string GunBundle = @"{ ""assets"": [
        { ""type"": ""GameObject"", ""name"": ""Gun"", ""layer"": 5,
          ""components"": [ { ""type"": ""GunControl"", ""fields"": { ""gunFire"": { ""path"": ""b"" }, ""gunList"": [ { ""path"": ""a"" }, { ""path"": ""b"" } ] } },
                            { ""type"": ""UIMark"", ""fields"": { ""value"": ""gun"" } } ],
          ""children"": [ { ""name"": ""a"" }, { ""name"": ""b"", ""components"": [ { ""type"": ""GunFire"" } ] } ] } ] }";

    [Fact]
    public void PrefabFromABundleIsCopiedAndTurnsOnlyTheCopysBarrel()
    {
        var bundle = new GameBundle { bundleName = "gun", bundle = AssetBundle.CreateFromMemoryImmediate(Encoding.UTF8.GetBytes(GunBundle)) };
        var prefab = (GameObject)bundle.bundle.Load("Gun", typeof(GameObject));
        // Loading from the bundle does not put the prefab into the scene, so Find cannot see it.
        Assert.Null(GameObject.Find("Gun"));

        var gun = (GameObject)Object.Instantiate(prefab);
        var control = gun.GetComponent<GunControl>();
        // After QuaternionR(30, 1), the copy's gunList[1] has z 30 while the prefab's is still 0,
        // so the copy's references point at its own children.
        control.QuaternionR(30, 1);
        Assert.Equal(30, control.gunList[1].localEulerAngles.z, 3);
        Assert.Equal(gun.transform.Find("b"), control.gunList[1]);
        Assert.Equal(control.gunList[1].gameObject, control.gunFire.gameObject);
        Assert.Equal(0, prefab.GetComponent<GunControl>().gunList[1].localEulerAngles.z, 3);
        Assert.Equal("gun", gun.GetComponent<UIMark>().Value);
        Assert.Equal(5, gun.layer);

        // After the first UnLoad, the bundle field is null and the prefab compares equal to null;
        // a second UnLoad returns false.
        Assert.True(bundle.UnLoad());
        Assert.Null(bundle.bundle);
        Assert.True(prefab == null);
        Assert.False(bundle.UnLoad());
    }

    [Fact]
    public void AnimationSpriteShowsTheFrameForTheElapsedTimeAndDestroysAtTheEnd()
    {
        var go = new GameObject("sprite");
        go.AddComponent<MeshRenderer>();
        var sprite = go.AddComponent<AnimationSprite>();
        sprite.frameSpeed = 6;
        Engine.Step();
        Engine.AddTime(4.5f);
        Engine.Step();
        sprite.PlayAnimationSprite();
        Material m = go.GetComponent<Renderer>().material;
        // The frame chosen after 4.5 s at frameSpeed 6 is expected to show x offset 1/3, y offset
        // 0 and y scale 0.5.
        Assert.Equal(1 / 3f, m.mainTextureOffset.x, 3);
        Assert.Equal(0, m.mainTextureOffset.y, 3);
        Assert.Equal(0.5f, m.mainTextureScale.y, 3);

        sprite.destory = true;
        Engine.AddTime(1);
        Engine.Step();
        sprite.PlayAnimationSprite();
        // With destory set, playing past the end leaves the object alive; it is gone only after
        // the next Step.
        Assert.True(go != null);
        Engine.Step();
        Assert.True(go == null);
    }

    [Fact]
    public void AnimationSpriteStoppedAtItsLastFramePlaysAgainAfterInit()
    {
        var go = new GameObject("sprite");
        go.AddComponent<MeshRenderer>();
        var sprite = go.AddComponent<AnimationSprite>();
        sprite.frameSpeed = 6;
        sprite.lastFrameNo = 2;
        Engine.Step();
        for (int play = 0; play < 2; play++)
        {
            // lastFrameNo 2 stops playback on the last frame; both passes expect the same offset
            // after initAnimationData, so init restarts the animation.
            sprite.initAnimationData();
            Engine.AddTime(1.5f);
            Engine.Step();
            sprite.PlayAnimationSprite();
            Assert.Equal(1 / 3f, go.GetComponent<Renderer>().material.mainTextureOffset.x, 3);
        }
    }

    [Fact]
    public void CameraDepthIsTurnedOnOnlyFromNone()
    {
        var plain = new GameObject("a").AddComponent<EnableCameraDepthInForward>();
        var other = new GameObject("b").AddComponent<EnableCameraDepthInForward>();
        other.GetComponent<Camera>().depthTextureMode = DepthTextureMode.DepthNormals;
        Engine.Step();
        Assert.Equal(DepthTextureMode.Depth, plain.GetComponent<Camera>().depthTextureMode);
        // Only a camera whose mode was None is switched to Depth; one already set to DepthNormals
        // keeps it.
        Assert.Equal(DepthTextureMode.DepthNormals, other.GetComponent<Camera>().depthTextureMode);
    }

    [Fact]
    public void ViewportFollowsItsMarkersOnTheMainCamera()
    {
        Screen.SetResolution(1000, 500, false);
        var main = new GameObject("main").AddComponent<Camera>();
        main.tag = "MainCamera";
        main.orthographic = true;
        main.orthographicSize = 250;
        var tl = new GameObject("tl");
        var br = new GameObject("br");
        tl.transform.position = new Vector3(-400, 150, 1);
        br.transform.position = new Vector3(100, -150, 1);
        var viewport = new GameObject("viewport").AddComponent<UIViewport>();
        viewport.topLeft = tl.transform;
        viewport.bottomRight = br.transform;
        Engine.Step();
        Camera cam = viewport.GetComponent<Camera>();
        // With orthographicSize 250 on a 1000x500 screen, the main camera at the origin sees x
        // from -500 to 500 and y from -250 to 250. So tl at x -400 maps to 0.1, br at y -150 maps
        // to 0.2, and x -400 to 100 gives width 0.5.
        Assert.Equal(0.1f, cam.rect.x, 3);
        Assert.Equal(0.2f, cam.rect.y, 3);
        Assert.Equal(0.5f, cam.rect.width, 3);
        Assert.Equal(0.6f, cam.orthographicSize, 3);
    }

    [Fact]
    public void UIScreenWidthKeepsTheAspectAtBaseHeight()
    {
        Screen.SetResolution(2048, 1536, true);
        // 853.33 is 640 × 2048/1536: the width that keeps this screen's aspect at a height of 640.
        Assert.Equal(853.33f, UIScreen.CurrentWidth, 2);
    }

    [Fact]
    public void BulletMaterialsAreFourPerKind()
    {
        var res = new GameObject("res").AddComponent<MaterialResource>();
        res.BulletMaterialList = new Material[11];
        res.BulletMaterialList[10] = new Material(Shader.Find("Particles/Additive"));
        Assert.Equal(res, MaterialResource.Instance);
        // Adding the component makes it Instance. The expected slots fit 4 × kind + number − 1:
        // kind 2, number 3 is slot 10, and kind 0, number 1 is slot 0, which was left null.
        Assert.Equal(res.BulletMaterialList[10], res.GetMaterialBullet(2, 3));
        Assert.Null(res.GetMaterialBullet(0, 1));
    }

    [Fact]
    public void AudioListFindsByNameAndDropsDestroyedClips()
    {
        var list = new GameObject("audio").AddComponent<AudioResourceList>();
        list.AudioList = new List<AudioClip>();
        var click = new AudioClip { name = "Click" };
        var gone = new AudioClip { name = "gone" };
        list.AddAudioClip(click);
        list.AddAudioClip(click);
        list.AddAudioClip(gone);
        // Adding the same clip twice keeps one entry, so three adds leave two clips.
        Assert.Equal(2, list.AudioList.Count);
        Assert.Equal(click, list.GetClipInList("click"));
        Object.DestroyImmediate(gone);
        list.RemoveNullClip();
        // RemoveNullClip drops the entry whose clip was destroyed, leaving only click.
        Assert.Equal(new[] { click }, list.AudioList);
    }
}
