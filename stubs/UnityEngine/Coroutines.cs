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
        internal enum Wait { NextFrame, Seconds, EndOfFrame, Until }

        internal MonoBehaviour owner;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal Wait wait;
        internal float resumeAt;
        internal Func<bool> until;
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
            if (routine == null || !owner.CanRun("Coroutine")) return null;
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
                co.wait = Coroutine.Wait.NextFrame;
                if (y is WaitForSeconds)
                {
                    co.wait = Coroutine.Wait.Seconds;
                    co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
                }
                else if (y is WaitForEndOfFrame) co.wait = Coroutine.Wait.EndOfFrame;
                else if (y is WWW) Until(co, () => ((WWW)y).isDone);
                return;
            }
            routines.Remove(co);
        }

        static void Until(Coroutine co, Func<bool> condition)
        {
            co.wait = Coroutine.Wait.Until;
            co.until = condition;
        }

        // Resumes the coroutines whose wait is over (not those that yielded during this frame).
        internal static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in routines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    End(co);
                    continue;
                }
                bool ready;
                if (endOfFrame) ready = co.wait == Coroutine.Wait.EndOfFrame;
                else if (co.setInFrame >= EngineLoop.frameCount) ready = false;
                else if (co.wait == Coroutine.Wait.NextFrame) ready = true;
                else if (co.wait == Coroutine.Wait.Seconds) ready = Time.time >= co.resumeAt;
                else if (co.wait == Coroutine.Wait.Until) ready = co.until();
                else ready = false;
                if (ready) Step(co);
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
