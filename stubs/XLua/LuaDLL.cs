// Stand-in for xLua's native API facade (XLua.LuaDLL): the C API calls the generated wraps make, forwarded to
// KeraLua (Lua 5.4), plus the rapidjson build-in module (decode through fastJSON, encode on System.Text.Json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using KeraLua;
using KLua = KeraLua.Lua;

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        public static LuaTypes lua_type(IntPtr L, int index) => (LuaTypes)(int)KLua.FromIntPtr(L).Type(index);
        public static bool lua_isnil(IntPtr L, int index) => KLua.FromIntPtr(L).IsNil(index);
        public static bool lua_isuint64(IntPtr L, int idx) => KLua.FromIntPtr(L).IsInteger(idx);
        public static bool lua_toboolean(IntPtr L, int index) => KLua.FromIntPtr(L).ToBoolean(index);
        public static double lua_tonumber(IntPtr L, int index) => KLua.FromIntPtr(L).ToNumber(index);
        public static int lua_gettop(IntPtr L) => KLua.FromIntPtr(L).GetTop();
        public static string lua_tostring(IntPtr L, int index) => KLua.FromIntPtr(L).ToString(index, false);
        public static ulong lua_touint64(IntPtr L, int idx) => unchecked((ulong)ToLong(KLua.FromIntPtr(L), idx));
        public static int xlua_tointeger(IntPtr L, int index) => unchecked((int)ToLong(KLua.FromIntPtr(L), index));
        public static void lua_pushboolean(IntPtr L, bool value) => KLua.FromIntPtr(L).PushBoolean(value);
        public static void lua_pushnumber(IntPtr L, double number) => KLua.FromIntPtr(L).PushNumber(number);
        public static void xlua_pushinteger(IntPtr L, int value) => KLua.FromIntPtr(L).PushInteger(value);

        public static void lua_pushstring(IntPtr L, string str)
        {
            KLua l = KLua.FromIntPtr(L);
            if (str == null) l.PushNil(); else l.PushString(str);
        }

        // Never raises (a longjmp would cross C# frames): it leaves the error marker and the message as the
        // function's two results, and the Lua-side wrapper around every C# function raises the error.
        public static int luaL_error(IntPtr L, string message) => ObjectTranslator.Error(KLua.FromIntPtr(L), message);

        /// <summary>
        /// A number with a fraction is truncated toward zero here, so 2.7 gives 2, while the C
        /// API's lua_tointeger gives 0 for a number that has no exact integer value.
        /// </summary>
        internal static long ToLong(KLua l, int i) => l.IsInteger(i) ? l.ToInteger(i) : (long)l.ToNumber(i);

        // The rapidjson module: decode(string) -> Lua value, encode(value) -> string.
        public static int LoadRapidJson(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            ObjectTranslator t = ObjectTranslatorPool.Instance.Find(L);
            l.NewTable();
            t.SetFn(l, "decode", Decode);
            t.SetFn(l, "encode", Encode);
            return 1;
        }

        static int Decode(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            PushJson(l, fastJSON.JSON.Parse(l.ToString(1, false) ?? "null"));
            return 1;
        }

        // Pushes what fastJSON.JSON.Parse gives as Lua values (objects and arrays as tables).
        static void PushJson(KLua l, object v)
        {
            if (!l.CheckStack(4)) throw new InvalidOperationException("json too deep");
            if (v is Dictionary<string, object> d)
            {
                l.NewTable();
                foreach (KeyValuePair<string, object> p in d) { l.PushString(p.Key); PushJson(l, p.Value); l.RawSet(-3); }
            }
            else if (v is List<object> a)
            {
                l.NewTable();
                for (int i = 0; i < a.Count; i++) { PushJson(l, a[i]); l.RawSetInteger(-2, i + 1); }
            }
            else if (v is string s) l.PushString(s);
            else if (v is long n) l.PushInteger(n);
            else if (v is double x) l.PushNumber(x);
            else if (v is bool b) l.PushBoolean(b);
            else l.PushNil();
        }

        static int Encode(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                WriteJson(l, 1, w, 0);
            l.PushBuffer(ms.ToArray());
            return 1;
        }

        static void WriteJson(KLua l, int i, Utf8JsonWriter w, int depth)
        {
            i = l.AbsIndex(i);
            switch (l.Type(i))
            {
                case LuaType.Boolean: w.WriteBooleanValue(l.ToBoolean(i)); break;
                case LuaType.Number:
                    if (l.IsInteger(i)) w.WriteNumberValue(l.ToInteger(i)); else w.WriteNumberValue(l.ToNumber(i));
                    break;
                case LuaType.String: w.WriteStringValue(l.ToString(i, false)); break;
                case LuaType.Table:
                    if (depth > 64 || !l.CheckStack(4)) throw new InvalidOperationException("table too deep or cyclic");
                    int len = l.RawLen(i), count = 0;
                    l.PushNil();
                    while (l.Next(i)) { count++; l.Pop(1); }
                    if (len > 0 && count == len)
                    {
                        w.WriteStartArray();
                        for (int k = 1; k <= len; k++) { l.RawGetInteger(i, k); WriteJson(l, -1, w, depth + 1); l.Pop(1); }
                        w.WriteEndArray();
                        break;
                    }
                    w.WriteStartObject();
                    l.PushNil();
                    while (l.Next(i))
                    {
                        // keys are read without lua_tolstring so that Next keeps working
                        string key = l.Type(-2) == LuaType.String ? l.ToString(-2, false)
                            : l.IsInteger(-2) ? l.ToInteger(-2).ToString() : l.Type(-2) == LuaType.Number ? l.ToNumber(-2).ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
                        if (key == null) throw new InvalidOperationException("json keys must be strings or numbers");
                        w.WritePropertyName(key);
                        WriteJson(l, -1, w, depth + 1);
                        l.Pop(1);
                    }
                    w.WriteEndObject();
                    break;
                case LuaType.Nil: case LuaType.None: w.WriteNullValue(); break;
                default: throw new InvalidOperationException("cannot encode a " + l.TypeName(i));
            }
        }
    }
}
