// Stand-in for the Unity engine's MonoBehaviour (UnityEngine): the base of the game's scripts, with
// coroutines and the Invoke family, plus the lookup of message methods by name (most-derived class first,
// public or not; only that one runs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Scheduler.Start(this, routine, null);
        }

        // Starts the IEnumerator method of that name (public or not) on this object's class.
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Messages.Find(GetType(), methodName, 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started! (" + GetType().Name + ")");
                return null;
            }
            return Scheduler.Start(this, (IEnumerator)Messages.Run(m, this, null), methodName);
        }

        public void StopCoroutine(string methodName) => Scheduler.Stop(this, methodName);

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (Messages.Find(GetType(), methodName, 0) == null)
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
            else
                Scheduler.AddTimer(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName) => Scheduler.CancelInvoke(this, methodName);
    }

    // Finds and runs message methods by name. An exception thrown inside is logged, as the engine does.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            MethodInfo found;
            if (cache.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argCount)
                    {
                        found = m;
                        break;
                    }
                }
            }
            cache[key] = found;
            return found;
        }

        // Calls a parameterless message method if the object's class has one; an IEnumerator result
        // (e.g. `IEnumerator Start()`) runs as a coroutine.
        internal static void Send(Behaviour target, string name)
        {
            if (!(target is MonoBehaviour)) return;
            MethodInfo m = Find(target.GetType(), name, 0);
            if (m == null) return;
            IEnumerator routine = Run(m, target, null) as IEnumerator;
            if (routine != null && target.isActiveAndEnabled) Scheduler.Start((MonoBehaviour)target, routine, null);
        }

        internal static object Run(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException == null ? e.ToString() : e.InnerException.ToString());
            }
            catch (ArgumentException e)
            {
                Debug.LogError(m.DeclaringType.Name + "." + m.Name + ": " + e.Message);
            }
            return null;
        }
    }
}
