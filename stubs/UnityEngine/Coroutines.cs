// Stand-in for the Unity engine's coroutine types (UnityEngine): YieldInstruction, Coroutine,
// WaitForSeconds, WaitForEndOfFrame, and the scheduler that resumes coroutines and Invoke timers each frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, endOfFrame;
        internal Func<bool> until;              // resume once true (null: the next frame)
        internal int setInFrame;
    }

    internal static class Scheduler
    {
        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public float next, rate;
        }

        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (!owner.isActiveAndEnabled)
            {
                Debug.LogError((method == null ? "Coroutine" : "Coroutine '" + method + "'")
                    + " couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, method = method };
            co.stack.Push(routine);
            routines.Add(co);
            Step(co);
            return co;
        }

        // Runs the coroutine to its next yield, going into nested IEnumerators at once.
        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                    co.done = true;
                    break;
                }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    co.stack.Push((IEnumerator)y);
                    continue;
                }
                co.setInFrame = EngineLoop.frameCount;
                co.endOfFrame = y is WaitForEndOfFrame;
                // A yielded Coroutine has no case here, so it resumes on the next frame as a null
                // yield does, whereas Unity resumes the caller only once that coroutine has
                // finished.
                co.until = null;
                if (y is WaitForSeconds)
                {
                    float at = Time.time + ((WaitForSeconds)y).seconds;
                    co.until = () => Time.time >= at;
                }
                else if (y is WWW) co.until = () => ((WWW)y).isDone;
                return;
            }
            routines.Remove(co);
        }

        // Resumes the coroutines whose wait is over (not those that yielded during this frame).
        internal static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in routines.ToArray())
            {
                if (co.done) continue;
                if (!co.owner.isActiveAndEnabled) End(co);
                else if (co.endOfFrame == endOfFrame && (endOfFrame || co.setInFrame < EngineLoop.frameCount && (co.until == null || co.until())))
                    Step(co);
            }
        }

        static void End(Coroutine co)
        {
            co.done = true;
            routines.Remove(co);
        }

        internal static void Stop(MonoBehaviour owner, string method)
        {
            foreach (Coroutine co in routines.ToArray())
                if (co.owner == (object)owner && co.method == method) End(co);
        }

        // Ends every coroutine and invoke of the behaviour when it goes (destroyed/inactive).
        internal static void StopAll(Behaviour owner)
        {
            foreach (Coroutine co in routines.ToArray())
                if (co.owner == (object)owner) End(co);
            timers.RemoveAll(t => t.owner == (object)owner);
        }

        internal static void AddTimer(MonoBehaviour owner, string method, float time, float rate)
        {
            timers.Add(new Timer { owner = owner, method = method, next = Time.time + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => t.owner == (object)owner && t.method == method);
        }

        internal static void RunTimers()
        {
            foreach (Timer t in timers.ToArray())
            {
                if (!timers.Contains(t) || Time.time < t.next) continue;
                if (t.owner.destroyed)
                {
                    timers.Remove(t);
                    continue;
                }
                if (!t.owner.gameObject.activeInHierarchy) continue;
                if (t.rate > 0) t.next += t.rate;
                else timers.Remove(t);
                Messages.Run(Messages.Find(t.owner.GetType(), t.method, 0), t.owner, null);
            }
        }

        internal static void Clear()
        {
            foreach (Coroutine co in routines) co.done = true;
            routines.Clear();
            timers.Clear();
        }
    }
}
