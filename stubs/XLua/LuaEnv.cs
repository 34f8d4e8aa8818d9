// Stand-in for xLua's LuaEnv (XLua): one Lua 5.4 state (KeraLua) with the global `CS`, `require` through
// custom loaders, build-in modules in package.preload, and protected calls that turn Lua errors into
// LuaException. Also the small xLua types LuaException, LuaTypes and MonoPInvokeCallbackAttribute.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using KeraLua;
using XLua.LuaDLL;
using KLua = KeraLua.Lua;

namespace XLua
{
    public class LuaEnv
    {
        public delegate byte[] CustomLoader(ref string filepath);

        internal readonly KLua L;
        internal readonly ObjectTranslator translator;
        internal readonly List<CustomLoader> loaders = new List<CustomLoader>();
        internal readonly ConcurrentQueue<int> released = new ConcurrentQueue<int>();

        public LuaTable Global { get; }

        public LuaEnv()
        {
            L = new KLua(true) { Encoding = Encoding.UTF8 };
            translator = new ObjectTranslator(this);
            ObjectTranslatorPool.Instance.Add(L.Handle, translator);
            translator.Init(L);
            L.PushGlobalTable();
            Global = new LuaTable(L.Ref(LuaRegistry.Index), this);
        }

        public LuaTable NewTable()
        {
            L.NewTable();
            return new LuaTable(L.Ref(LuaRegistry.Index), this);
        }

        public void AddLoader(CustomLoader loader) => loaders.Add(loader);

        // initer pushes the module table and returns 1; `require(name)` finds it in package.preload.
        public void AddBuildin(string name, lua_CSFunction initer)
        {
            int top = L.GetTop();
            L.PushGlobalTable();
            L.PushString("package"); L.RawGet(-2);
            L.PushString("preload"); L.RawGet(-2);
            translator.SetFn(L, name, initer);
            L.SetTop(top);
        }

        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
            => DoString(Encoding.UTF8.GetBytes(chunk), chunkName, env);

        // Runs the chunk; env (when given) becomes the chunk's _ENV.
        public object[] DoString(byte[] chunk, string chunkName = "chunk", LuaTable env = null)
        {
            int top = Begin(0);
            if (L.LoadBuffer(StripBom(chunk), chunkName) != LuaStatus.OK) throw Fail(top);
            if (env != null)
            {
                env.Push(L);
                L.SetUpValue(-2, 1);
            }
            return End(top, 0, null);
        }

        internal static byte[] StripBom(byte[] b)
            => b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? b.AsSpan(3).ToArray() : b;

        // Pushes the traceback handler; returns the old top. Also frees references released by finalizers.
        int Begin(int nargs)
        {
            while (released.TryDequeue(out int r)) L.Unref(LuaRegistry.Index, r);
            int top = L.GetTop();
            if (!L.CheckStack(nargs + 8)) throw new LuaException("stack overflow");
            translator.PushHelper(L, "tb");
            return top;
        }

        // Protected call of the function above nargs arguments; the first result converts to ret.
        object[] End(int top, int nargs, Type ret)
        {
            if (L.PCall(nargs, -1, top + 1) != LuaStatus.OK) throw Fail(top);
            var r = new object[L.GetTop() - top - 1];
            try
            {
                for (int i = 0; i < r.Length; i++) r[i] = translator.ToObject(L, top + 2 + i, i == 0 && ret != null ? ret : typeof(object));
            }
            finally { L.SetTop(top); }
            return r;
        }

        // The error message on top as a LuaException; the stack back at top.
        LuaException Fail(int top)
        {
            string message = L.ToString(-1, false);
            L.SetTop(top);
            return new LuaException(message);
        }

        // Calls f (a LuaBase, or the name of a Lua helper: set, path) under pcall.
        internal object[] Call(object f, Type ret, params object[] args)
        {
            args = args ?? new object[] { null };
            int top = Begin(args.Length);
            if (f is string helper) translator.PushHelper(L, helper); else translator.Push(L, f);
            foreach (object a in args) translator.Push(L, a);
            return End(top, args.Length, ret);
        }
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public enum LuaTypes
    {
        LUA_TBOOLEAN = 1, LUA_TNUMBER = 3, LUA_TSTRING = 4
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }
}
