// The host's part (what the Unity player does): builds the scene, feeds typed key names to the
// stand-in keyboard and runs frames until Application.Quit.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;

public class KeyboardFeed : MonoBehaviour
{
    /// <summary>
    /// The console thread fills this queue and the main thread empties it, so the concurrent queue
    /// lets both use it without a lock.
    /// </summary>
    public static readonly ConcurrentQueue<KeyCode> Keys = new ConcurrentQueue<KeyCode>();

    void Update()
    {
        KeyCode key;
        // Each frame empties every key queued since the last frame, in arrival order, handing each
        // to Input.SimulateKeyUp.
        while (Keys.TryDequeue(out key))
        {
            Input.SimulateKeyUp(key);
        }
    }
}

public static class Program
{
    /// <summary>
    /// These names become the children of Canvas, in the same order as the values of EnumLayer.
    /// </summary>
    public static readonly string[] Layers = { "Scene", "Game", "GUI", "Effect", "PopWindow", "KeyWindow" };

    public static void BuildScene()
    {
        GameObject canvas = new GameObject("Canvas");
        foreach (string layer in Layers)
        {
            new GameObject(layer).transform.SetParent(canvas.transform);
        }
        new GameObject("GameMain").AddComponent<GameMain>();
        new GameObject("TimeSpeed").AddComponent<TimeSpeed>();
    }

    public static void Main()
    {
        // A null from ReadLine means input has closed and ends the loop; the thread is a
        // background thread, so a blocked read doesn't keep the process alive.
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                KeyCode key;
                // The parse ignores case and surrounding spaces, so " space " gives KeyCode.Space;
                // text that names no KeyCode is skipped.
                if (Enum.TryParse(line.Trim(), true, out key))
                {
                    KeyboardFeed.Keys.Enqueue(key);
                }
            }
        }) { IsBackground = true }.Start();
        // The keyboard object is created before the scene is built and before frames start
        // running.
        new GameObject("Keyboard").AddComponent<KeyboardFeed>();
        BuildScene();
        EngineLoop.Run();
    }
}
