// Stand-in for xLua's Lua references (XLua): LuaBase (a registry reference), LuaTable and LuaFunction
// (Call, and Cast to any delegate type built with System.Linq.Expressions).
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using KeraLua;
using KLua = KeraLua.Lua;

namespace XLua
{
    public abstract class LuaBase : IDisposable
    {
        readonly int luaRef;
        protected readonly LuaEnv luaEnv;
        bool disposed;

        internal LuaBase(int reference, LuaEnv env) { luaRef = reference; luaEnv = env; }

        ~LuaBase() { if (!disposed) luaEnv.released.Enqueue(luaRef); }

        public virtual void Dispose()
        {
            if (disposed) return;
            disposed = true;
            luaEnv.L.Unref(LuaRegistry.Index, luaRef);
            GC.SuppressFinalize(this);
        }

        internal void Push(KLua l) => l.RawGetInteger(LuaRegistry.Index, luaRef);
    }

    public class LuaTable : LuaBase
    {
        internal LuaTable(int reference, LuaEnv env) : base(reference, env) { }

        public void Set<TKey, TValue>(TKey key, TValue value) => luaEnv.Call("set", null, this, key, value);

        // Value at a dotted path ("A.B.C"), converted to T (a Lua function to any delegate type).
        public T GetInPath<T>(string path) => Result<T>(luaEnv.Call("path", typeof(T), this, path));

        public void SetMetaTable(LuaTable metaTable)
        {
            KLua l = luaEnv.L;
            Push(l);
            metaTable.Push(l);
            l.SetMetaTable(-2);
            l.Pop(1);
        }

        /// <summary>
        /// A value that is missing or not of type T comes back as default(T) in this stub, unlike
        /// xLua, whose GetInPath throws InvalidCastException when the path gives nil and T is a
        /// value type.
        /// </summary>
        static T Result<T>(object[] r) => r.Length > 0 && r[0] is T v ? v : default(T);
    }

    public class LuaFunction : LuaBase
    {
        static readonly ConcurrentDictionary<Type, Func<LuaFunction, Delegate>> makers = new ConcurrentDictionary<Type, Func<LuaFunction, Delegate>>();
        static readonly MethodInfo invokeAs = typeof(LuaFunction).GetMethod(nameof(InvokeAs), BindingFlags.NonPublic | BindingFlags.Instance);

        internal LuaFunction(int reference, LuaEnv env) : base(reference, env) { }

        public object[] Call(params object[] args) => luaEnv.Call(this, null, args);

        public T Cast<T>() => (T)(object)Cast(typeof(T));

        internal Delegate Cast(Type delegateType)
            => luaEnv.translator.Remember(makers.GetOrAdd(delegateType, MakeMaker)(this), this);

        object InvokeAs(object[] args, Type ret)
        {
            object[] r = luaEnv.Call(this, ret == typeof(void) ? null : ret, args);
            return ret == typeof(void) ? null : r.Length > 0 && r[0] != null ? r[0] : ret.IsValueType ? Activator.CreateInstance(ret) : null;
        }

        // f => (a, b, ...) => (R)f.InvokeAs(new object[] { a, b, ... }, typeof(R))
        static Func<LuaFunction, Delegate> MakeMaker(Type type)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            ParameterExpression f = Expression.Parameter(typeof(LuaFunction), "f");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression call = Expression.Call(f, invokeAs,
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))),
                Expression.Constant(invoke.ReturnType, typeof(Type)));
            Expression body = invoke.ReturnType == typeof(void) ? call : Expression.Convert(call, invoke.ReturnType);
            return Expression.Lambda<Func<LuaFunction, Delegate>>(Expression.Lambda(type, body, ps), f).Compile();
        }
    }
}
