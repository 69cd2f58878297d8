using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs work queued from other threads (socket callbacks, downloads) on the main thread, each frame.
/// </summary>
public class Loom : MonoBehaviour
{
    private static Loom current;
    private static readonly List<Action> queued = new List<Action>();
    private readonly List<Action> running = new List<Action>();

    /// <summary>
    /// Made on the main thread at start, before any socket can call back.
    /// </summary>
    public static void Initialize()
    {
        if (current == null)
        {
            GameObject go = new GameObject("Loom");
            DontDestroyOnLoad(go);
            current = go.AddComponent<Loom>();
        }
    }

    public static void QueueOnMainThread(Action action)
    {
        lock (queued)
        {
            queued.Add(action);
        }
    }

    void Update()
    {
        lock (queued)
        {
            running.AddRange(queued);
            queued.Clear();
        }
        // Each leaves the batch before it runs, so one that throws is not run again; the rest run next frame.
        while (running.Count > 0)
        {
            Action action = running[0];
            running.RemoveAt(0);
            action();
        }
    }
}
