using System;
using System.Collections.Generic;
using System.IO;
using PrinoTor.Obnonex.MJ.Audio;
using UnityEngine;

/// <summary>
/// The start: does Unity's part and no more. It sets up the engine stand-in, builds the start-up
/// objects that the game's scene would hold, then runs frames until Application.Quit or Ctrl-C.
/// </summary>
public static class Program
{
    public static void Main()
    {
        string root = FindRoot();
        Setup(Setting("GAME_ASSETS", Path.Combine(root, "Assets")),
            Setting("GAME_PERSISTENT", Path.Combine(root, "Persistent")),
            Setting("GAME_PLATFORM", "LinuxPlayer"),
            Setting("GAME_WEB_URL", "http://127.0.0.1:8080/service/sync/resversion?"),
            Setting("GAME_MASTER_HOST", "127.0.0.1:8080"),
            Setting("GAME_SCREEN", "1136x640"));
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; Application.Quit(); };
        Engine.ReadConsoleKeys();
        Engine.Run();
    }

    /// <summary>
    /// The engine's paths, platform and screen size (e.g. "1024x768"), the update service and master
    /// host, and the scene's start-up objects with the fields the inspector would fill.
    /// </summary>
    public static GameManager Setup(string assets, string persistent, string platform, string webUrl, string masterHost, string screen = null)
    {
        Engine.DataPath = assets;
        Engine.PersistentDataPath = persistent;
        Engine.Platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), platform);
        if (webUrl != null) Const.WebUrl = webUrl;
        if (masterHost != null) Const.masterAddress = masterHost;
        if (screen != null)
        {
            string[] size = screen.Split('x');
            Screen.SetResolution(int.Parse(size[0]), int.Parse(size[1]), true);
        }
        Directory.CreateDirectory(persistent);
        Loom.Initialize();
        // The receiver of native messages: the bridge tells native code its name.
        GameObject receiver = new GameObject("NativePlatformMessageManager");
        receiver.AddComponent<NativePlatformMessageManager>();
        CrossPlatformInterface.platform.OnSetReciverName(receiver.name);

        GameObject go = new GameObject("GameManager");
        go.SetActive(false);
        GameManager gameManager = go.AddComponent<GameManager>();
        gameManager.Materail = new Material(Shader.Find("Particles/Additive"));
        AudioManager audio = go.AddComponent<AudioManager>();
        audio.audioList = go.AddComponent<AudioResourceList>();
        audio.audioList.AudioList = new List<AudioClip>();
        go.AddComponent<NetworkDetecting>();
        go.SetActive(true);

        // HTTP for Lua: the request pool with its GameHttp components, and the mediator that answers Lua.
        GameObject http = new GameObject("GameHttpRequest");
        GameHttpRequest request = http.AddComponent<GameHttpRequest>();
        for (int i = 0; i < 4; i++) request.mGameHttpList.Add(http.AddComponent<GameHttp>());
        http.AddComponent<LuaHttpMediator>();
        return gameManager;
    }

    static string Setting(string name, string fallback)
    {
        string value = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

    static string FindRoot()
    {
        string dir = AppContext.BaseDirectory;
        while (dir != null && !File.Exists(Path.Combine(dir, "Game.sln"))) dir = Path.GetDirectoryName(dir);
        return dir ?? Directory.GetCurrentDirectory();
    }
}
