// Stand-in for the Unity engine's player loop (UnityEngine), plus Time and Input. EngineLoop is the
// stand-in's own entry for the host and tests: one frame runs Start for new behaviours, Update, Invoke
// timers, coroutines, end-of-frame waits, then the pending Destroy calls.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double lastFrame = -1;
        internal static int frameCount;
        internal static bool quit;
        const double FrameSeconds = 1.0 / 60;

        internal static void QueueDestroy(Object obj)
        {
            if (!toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        public static void Frame()
        {
            frameCount++;
            double now = clock.Elapsed.TotalSeconds;
            Time.Advance(lastFrame < 0 ? (float)FrameSeconds : (float)Math.Min(now - lastFrame, 1.0 / 3));
            lastFrame = now;
            Input.NextFrame();

            Behaviour[] list = behaviours.ToArray();
            foreach (Behaviour b in list)
            {
                if (b.started || !b.isActiveAndEnabled) continue;
                b.started = true;
                Messages.Send(b, "Start");
            }
            // This loop sends only Start and Update; unlike Unity, no FixedUpdate or LateUpdate is
            // ever called.
            foreach (Behaviour b in list)
                if (b.started && b.isActiveAndEnabled) Messages.Send(b, "Update");

            Scheduler.RunTimers();
            Scheduler.RunCoroutines(false);
            Scheduler.RunCoroutines(true);

            Object[] dying = toDestroy.ToArray();
            toDestroy.Clear();
            foreach (Object o in dying) o.DestroyNow();
            behaviours.RemoveAll(b => b.destroyed);
        }

        // Runs frames (about 60 a second, real time) until the condition holds (true) or the timeout passes
        // or Application.Quit is called (false).
        public static bool RunUntil(Func<bool> condition, float timeoutSeconds = 30)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (true)
            {
                if (condition()) return true;
                if (quit || watch.Elapsed.TotalSeconds >= timeoutSeconds) return false;
                PacedFrame();
            }
        }

        public static void Run()
        {
            while (!quit) PacedFrame();
        }

        static void PacedFrame()
        {
            double start = clock.Elapsed.TotalSeconds;
            Frame();
            double rest = FrameSeconds - (clock.Elapsed.TotalSeconds - start);
            if (rest > 0) Thread.Sleep(TimeSpan.FromSeconds(rest));
        }

        // Destroys every object at once and clears coroutines, invokes, keys, the quit flag and timeScale.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) go.DestroyNow();
            foreach (GameObject go in objects.ToArray()) go.DestroyNow();
            behaviours.Clear();
            toDestroy.Clear();
            Scheduler.Clear();
            Input.NextFrame();
            Input.NextFrame();
            quit = false;
            Time.timeScale = 1;
            lastFrame = -1;
        }
    }

    public static class Time
    {
        static float scale = 1;

        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static int frameCount { get { return EngineLoop.frameCount; } }

        public static float timeScale
        {
            get { return scale; }
            set
            {
                float old = scale;
                scale = Math.Max(0, value);
                // Each change is written to the log here; Unity's Time.timeScale setter logs
                // nothing.
                if (scale != old) Debug.Log("Time.timeScale = " + scale);
            }
        }

        internal static void Advance(float realSeconds)
        {
            deltaTime = realSeconds * scale;
            time += deltaTime;
        }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> releasedThisFrame = new HashSet<KeyCode>();

        public static bool GetKeyUp(KeyCode key)
        {
            // Only keys passed to SimulateKeyUp are reported, one frame later; Unity reads the
            // real keyboard.
            lock (released) return releasedThisFrame.Contains(key);
        }

        // Stand-in only: the key counts as released during the next frame (safe from any thread).
        public static void SimulateKeyUp(KeyCode key)
        {
            lock (released) released.Add(key);
        }

        internal static void NextFrame()
        {
            lock (released)
            {
                releasedThisFrame.Clear();
                releasedThisFrame.UnionWith(released);
                released.Clear();
            }
        }
    }

    /// <summary>
    /// Only F2 is defined here; Unity's KeyCode lists every key.
    /// </summary>
    public enum KeyCode { F2 }
}
