// Stand-in for DOTween (DG.Tweening), the tween library: linear tweens advanced once a frame by a hidden updater
// behaviour, with only the members the game calls (DOTween.To on Vector2, Transform.DOLocalRotate, SetEase,
// SetLoops, OnUpdate, Pause, Play).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    public enum Ease { Linear }
    public enum LoopType { Incremental }
    public enum RotateMode { Fast }

    public abstract class Tween
    {
        float duration;
        internal int loops = 1;               // -1: for ever
        internal bool playing = true;
        internal TweenCallback onUpdate;
        double elapsed;
        bool started, hasTarget;
        UnityEngine.Object target;
        Action begin;                         // reads the start value
        Action<double> apply;                 // progress: loop index + fraction of the loop

        internal void Init(UnityEngine.Object target, float duration, Action begin, Action<double> apply)
        {
            this.target = target;
            hasTarget = target is object;
            this.duration = duration;
            this.begin = begin;
            this.apply = apply;
            TweenUpdater.Add(this);
        }

        // One frame; true when the tween is over.
        internal bool Step(float dt)
        {
            if (hasTarget && target == null) return true;
            if (!playing) return false;
            if (!started) { started = true; begin(); }
            elapsed += dt;
            double p = duration > 0 ? elapsed / duration : double.PositiveInfinity;
            bool done = loops >= 0 && p >= Math.Max(loops, 1);
            apply(done ? Math.Max(loops, 1) : p);
            if (onUpdate != null) onUpdate();
            return done;
        }

        internal static float Lerp(float from, float to, double p) => (float)(from + (to - from) * p);
    }

    public class Tweener : Tween
    {
    }

    // The hidden object that steps every live tween after each frame's scaled time.
    sealed class TweenUpdater : MonoBehaviour
    {
        static TweenUpdater instance;
        static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (instance == null)
            {
                tweens.Clear();               // the old updater went with its world (e.g. EngineLoop.Reset)
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<TweenUpdater>();
            }
            tweens.Add(t);
        }

        void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.Step(dt)) tweens.Remove(t);
            }
        }
    }

    public static class DOTween
    {
        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            Tweener t = new Tweener();
            Vector2 from = default(Vector2);
            t.Init(null, duration, () => from = getter(),
                p => setter(new Vector2(Tween.Lerp(from.x, endValue.x, p), Tween.Lerp(from.y, endValue.y, p))));
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        // Turns the local euler angles linearly from where they are to endValue; each Incremental loop adds the change again.
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Tweener t = new Tweener();
            Vector3 from = default(Vector3);
            t.Init(target, duration, () => from = target.localEulerAngles,
                p => target.localEulerAngles = new Vector3(Tween.Lerp(from.x, endValue.x, p),
                    Tween.Lerp(from.y, endValue.y, p), Tween.Lerp(from.z, endValue.z, p)));
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;                         // Linear is the only ease
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween
        {
            t.playing = false;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            t.playing = true;
            return t;
        }
    }
}
