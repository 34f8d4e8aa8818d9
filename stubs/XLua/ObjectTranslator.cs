// Stand-in for xLua's ObjectTranslator and ObjectTranslatorPool (XLua): moves values between C# and Lua on
// KeraLua, keeps C# objects as userdata (one metatable per type), binds members by reflection or through a
// generated wrap (XLua.CSObjectWrap.<Type>Wrap), and serves the globals `CS` and `typeof`.
// Every C# function seen by Lua is a C closure around one dispatcher, wrapped in a small Lua closure: a C#
// function never raises a Lua error itself (no longjmp across C# frames); it returns the error marker and a
// message, and the Lua wrapper calls error().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using KeraLua;
using XLua.LuaDLL;
using KLua = KeraLua.Lua;

namespace XLua
{
    public class ObjectTranslatorPool
    {
        public static ObjectTranslatorPool Instance { get; } = new ObjectTranslatorPool();
        readonly Dictionary<IntPtr, ObjectTranslator> map = new Dictionary<IntPtr, ObjectTranslator>();

        internal void Add(IntPtr L, ObjectTranslator t) { lock (map) map[L] = t; }

        public ObjectTranslator Find(IntPtr L)
        {
            lock (map)
            {
                if (map.TryGetValue(L, out ObjectTranslator t)) return t;
                KLua main = KLua.FromIntPtr(L)?.MainThread;
                return main != null && map.TryGetValue(main.Handle, out t) ? t : null;
            }
        }
    }

    public class ObjectTranslator
    {
        static readonly IntPtr Mark = new IntPtr(0x7E11);
        static readonly KeraLua.LuaFunction dispatcher = Dispatch;
        const BindingFlags Pub = BindingFlags.Public;

        const string Boot = @"
local mark, log, searcher = ...
local select, error, tostring, type, pack, concat, gmatch = select, error, tostring, type, table.pack, table.concat, string.gmatch
local function chk(...) if ... == mark then error(select(2, ...), 2) end return ... end
local function wrap(f) return function(...) return chk(f(...)) end end
local H = { wrap = wrap, cache = setmetatable({}, { __mode = 'v' }), types = {} }
function typeof(c) return H.types[c] end
function H.meta(methods, getters, setters, refget, refset)
  return function(o, k)
    local m = methods[k] if m ~= nil then return m end
    local g = getters[k] if g ~= nil then return g(o) end
    return refget(o, k)
  end, function(o, k, v)
    local s = setters[k] if s ~= nil then return s(o, v) end
    return refset(o, k, v)
  end
end
function H.path(t, p)
  for k in gmatch(p, '[^%.]+') do
    local tt = type(t) if tt ~= 'table' and tt ~= 'userdata' then return nil end
    t = t[k]
  end
  return t
end
function H.set(t, k, v) t[k] = v end
function H.tb(e) return debug.traceback(tostring(e), 2) end
log = wrap(log)
print = function(...) local t = pack(...) for i = 1, t.n do t[i] = tostring(t[i]) end log(concat(t, '\t', 1, t.n)) end
table.insert(package.searchers, 2, wrap(searcher))
return H";

        readonly LuaEnv env;
        readonly List<lua_CSFunction> funcs = new List<lua_CSFunction>();
        readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>(), classRefs = new Dictionary<Type, int>();
        readonly Dictionary<(Type, string, bool), int> methodRefs = new Dictionary<(Type, string, bool), int>();
        readonly Dictionary<(Type, string, bool), MemberInfo[]> members = new Dictionary<(Type, string, bool), MemberInfo[]>();
        readonly ConditionalWeakTable<Delegate, LuaFunction> fromLua = new ConditionalWeakTable<Delegate, LuaFunction>();
        HashSet<string> namespaces;
        int namespacesAsmCount, nextId, helperRef, cacheRef;

        internal ObjectTranslator(LuaEnv env) { this.env = env; }

        internal void Init(KLua l)
        {
            if (l.LoadString(Boot, "=xlua") != LuaStatus.OK) throw new LuaException(l.ToString(-1, false));
            l.PushLightUserData(Mark);
            PushFunction(l, Log, false);
            PushFunction(l, Searcher, false);
            l.Call(3, 1);
            l.PushCopy(-1);
            helperRef = l.Ref(LuaRegistry.Index);
            SetFn(l, "refget", RefGet); SetFn(l, "refset", RefSet); SetFn(l, "gc", Gc);
            // Here __tostring gives only the object's ToString(), or "null" when there is no
            // object; xLua's version appends ": " and the object's hash code.
            SetFn(l, "tostring", L => { KLua s = KLua.FromIntPtr(L); s.PushString(FastGetCSObj(s, 1)?.ToString() ?? "null"); return 1; });
            SetFn(l, "call", L =>
            {
                KLua s = KLua.FromIntPtr(L);
                object d = FastGetCSObj(s, 1);
                return d is Delegate ? Invoke(s, new MethodBase[] { d.GetType().GetMethod("Invoke") }, 2, true, "delegate")
                    : Error(s, "attempt to call a " + d?.GetType().FullName);
            });
            l.GetField(-1, "cache");
            cacheRef = l.Ref(LuaRegistry.Index);
            l.Pop(1);
            MakeNamespace(l, "");
            l.SetGlobal("CS");
        }

        static int Log(IntPtr L) { UnityEngine.Debug.Log(KLua.FromIntPtr(L).ToString(1, false)); return 0; }

        int Searcher(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            string name = l.ToString(1, false);
            foreach (LuaEnv.CustomLoader loader in env.loaders)
            {
                string path = name;
                byte[] code = loader(ref path);
                if (code == null) continue;
                if (l.LoadBuffer(LuaEnv.StripBom(code), "@" + path) != LuaStatus.OK)
                    return Error(l, "error loading module '" + name + "' from custom loader: " + l.ToString(-1, false));
                l.PushString(path);
                return 2;
            }
            l.PushString("no module '" + name + "' in custom loaders");
            return 1;
        }

        static int Dispatch(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            try
            {
                ObjectTranslator t = ObjectTranslatorPool.Instance.Find(L);
                return t.funcs[(int)l.ToInteger(KLua.UpValueIndex(1))](L);
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                return Error(l, "c# exception:" + e);
            }
        }

        internal static int Error(KLua l, string message)
        {
            l.CheckStack(2);
            l.PushLightUserData(Mark);
            l.PushString(message);
            return 2;
        }

        // Pushes a Lua function that runs f (wrapped: errors reported by f are raised on the Lua side).
        void PushFunction(KLua l, lua_CSFunction f, bool wrapped = true)
        {
            funcs.Add(f);
            if (wrapped) PushHelper(l, "wrap");
            l.PushInteger(funcs.Count - 1);
            l.PushCClosure(dispatcher, 1);
            if (wrapped) l.Call(1, 1);
        }

        internal void PushHelper(KLua l, string name)
        {
            l.RawGetInteger(LuaRegistry.Index, helperRef);
            l.GetField(-1, name);
            l.Remove(-2);
        }

        // table[name] = f, the table at idx (default: on top).
        internal void SetFn(KLua l, string name, lua_CSFunction f, int idx = -1)
        {
            idx = l.AbsIndex(idx);
            l.PushString(name);
            PushFunction(l, f);
            l.RawSet(idx);
        }

        static void PushRef(KLua l, int r) => l.RawGetInteger(LuaRegistry.Index, r);

        // ---- C# -> Lua ----

        public void Push(IntPtr L, object o) => Push(KLua.FromIntPtr(L), o);

        internal void Push(KLua l, object o)
        {
            switch (o)
            {
                case null: l.PushNil(); return;
                case bool b: l.PushBoolean(b); return;
                case string s: l.PushString(s); return;
                case byte[] bytes: l.PushBuffer(bytes); return;
                // Enums reach Lua here as plain integers of their underlying value, unlike xLua,
                // which pushes an enum as userdata with its own metatable.
                case Enum e: Push(l, Convert.ChangeType(e, e.GetTypeCode())); return;
                case ulong u: l.PushInteger(unchecked((long)u)); return;
                case sbyte or byte or short or ushort or int or uint or long or char: l.PushInteger(Convert.ToInt64(o)); return;
                case float or double: l.PushNumber(Convert.ToDouble(o)); return;
                case LuaBase lb: lb.Push(l); return;
                case Delegate d when fromLua.TryGetValue(d, out LuaFunction f): f.Push(l); return;
            }
            bool byRef = !o.GetType().IsValueType;
            PushRef(l, cacheRef);
            if (byRef && ids.TryGetValue(o, out int id))
            {
                if (l.RawGetInteger(-1, id) == LuaType.UserData) { l.Remove(-2); return; }
                l.Pop(1);
            }
            id = ++nextId;
            objects[id] = o;
            if (byRef) ids[o] = id;
            Marshal.WriteInt32(l.NewUserData(4), id);
            PushMeta(l, o.GetType());
            l.SetMetaTable(-2);
            l.PushCopy(-1);
            l.RawSetInteger(-3, id);
            l.Remove(-2);
        }

        int Gc(IntPtr L)
        {
            int id = Marshal.ReadInt32(KLua.FromIntPtr(L).ToUserData(1));
            if (objects.Remove(id, out object o) && ids.TryGetValue(o, out int cur) && cur == id) ids.Remove(o);
            return 0;
        }

        void PushMeta(KLua l, Type t)
        {
            if (!metaRefs.ContainsKey(t) && !RunWrap(l, t))
            {
                for (int i = 0; i < 4; i++) l.NewTable();
                EndObject(l, t);
            }
            PushRef(l, metaRefs[t]);
        }

        // Meta, methods, getters and setters are the four top values; makes the type's metatable and pops them.
        internal void EndObject(KLua l, Type t)
        {
            int meta = l.AbsIndex(-4);
            l.CheckStack(8);
            PushHelper(l, "meta");
            for (int i = 1; i <= 3; i++) l.PushCopy(meta + i);
            PushHelper(l, "refget");
            PushHelper(l, "refset");
            l.Call(5, 2);
            l.SetField(meta, "__newindex");
            l.SetField(meta, "__index");
            foreach (string n in new[] { "gc", "tostring", "call" })
            {
                PushHelper(l, n);
                l.SetField(meta, "__" + n);
            }
            l.PushBoolean(true); l.SetField(meta, "__cs");
            l.PushString(t.FullName); l.SetField(meta, "__name");
            l.PushCopy(meta);
            metaRefs[t] = l.Ref(LuaRegistry.Index);
            l.SetTop(meta - 1);
        }

        // Runs the type's generated wrap (XLua.CSObjectWrap.<Type>Wrap.__Register), which makes both its metatable
        // and its class table; false when there is none.
        bool RunWrap(KLua l, Type t)
        {
            string name = "XLua.CSObjectWrap." + t.FullName.Replace(".", "").Replace("+", "") + "Wrap";
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                MethodInfo reg = a.GetType(name, false)?.GetMethod("__Register", BindingFlags.Public | BindingFlags.Static);
                if (reg == null) continue;
                reg.Invoke(null, new object[] { l.Handle });
                return true;
            }
            return false;
        }

        // ---- Lua -> C# ----

        internal object FastGetCSObj(KLua l, int index)
        {
            if (l.Type(index) != LuaType.UserData || !l.GetMetaTable(index)) return null;
            l.PushString("__cs");
            bool ours = l.RawGet(-2) == LuaType.Boolean;
            l.Pop(2);
            return ours && objects.TryGetValue(Marshal.ReadInt32(l.ToUserData(index)), out object o) ? o : null;
        }

        public object FastGetCSObj(IntPtr L, int index) => FastGetCSObj(KLua.FromIntPtr(L), index);

        public object GetObject(IntPtr L, int index, Type type) => ToObject(KLua.FromIntPtr(L), index, type);

        public void Get<T>(IntPtr L, int index, out T v) => v = (T)ToObject(KLua.FromIntPtr(L), index, typeof(T));

        public T GetDelegate<T>(IntPtr L, int index) where T : class => ToObject(KLua.FromIntPtr(L), index, typeof(T)) as T;

        public bool Assignable<T>(IntPtr L, int index) => Match(KLua.FromIntPtr(L), index, typeof(T)) > 0;

        static bool IsInt(Type t) => t.IsPrimitive && t != typeof(bool) && t != typeof(double) && t != typeof(float);

        static bool IsStruct(Type t) => t.IsValueType && !t.IsPrimitive && !t.IsEnum;

        static bool IsCollection(Type t) => t.IsArray || t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(List<>) || t.GetGenericTypeDefinition() == typeof(Dictionary<,>));

        static bool IsDelegate(Type t) => typeof(Delegate).IsAssignableFrom(t) && t != typeof(Delegate) && t != typeof(MulticastDelegate);

        // How well the Lua value at index fits type t: 0 not at all, higher is better.
        internal int Match(KLua l, int index, Type t)
        {
            bool obj = t == typeof(object);
            switch (l.Type(index))
            {
                case LuaType.None:
                case LuaType.Nil: return t.IsValueType ? 0 : 1;
                case LuaType.Boolean: return t == typeof(bool) ? 3 : obj ? 1 : 0;
                case LuaType.Number:
                    if (IsInt(t) || t.IsEnum) return l.IsInteger(index) ? 3 : l.ToNumber(index) % 1 == 0 ? 1 : 0;
                    if (t == typeof(double) || t == typeof(float)) return l.IsInteger(index) ? 2 : 3;
                    return obj ? 1 : 0;
                case LuaType.String: return t == typeof(string) ? 3 : t == typeof(byte[]) ? 2 : obj ? 1 : 0;
                case LuaType.Table: return t == typeof(LuaTable) ? 3 : IsCollection(t) ? 2 : IsStruct(t) || t.IsAssignableFrom(typeof(LuaTable)) ? 1 : 0;
                case LuaType.Function: return t == typeof(LuaFunction) || IsDelegate(t) ? 3 : t.IsAssignableFrom(typeof(LuaFunction)) ? 1 : 0;
                case LuaType.UserData:
                    object o = FastGetCSObj(l, index);
                    if (o == null) return obj ? 1 : 0;
                    return o.GetType() == t ? 4 : obj ? 1 : t.IsInstanceOfType(o) ? 3 : 0;
            }
            return 0;
        }

        // Converts the Lua value at index to type t: numbers to t's number type (object: long or double), tables
        // to LuaTable (or a struct from its fields, or an array, List or Dictionary), functions to LuaFunction or
        // a delegate of type t.
        internal object ToObject(KLua l, int index, Type t)
        {
            switch (l.Type(index))
            {
                case LuaType.Boolean: return l.ToBoolean(index);
                case LuaType.Number:
                    if (t.IsEnum) return Enum.ToObject(t, LuaDLL.Lua.ToLong(l, index));
                    if (IsInt(t)) return Convert.ChangeType(LuaDLL.Lua.ToLong(l, index), t);
                    if (t == typeof(double) || t == typeof(float)) return Convert.ChangeType(l.ToNumber(index), t);
                    return l.IsInteger(index) ? l.ToInteger(index) : (object)l.ToNumber(index);
                case LuaType.String: return t == typeof(byte[]) ? l.ToBuffer(index, false) : l.ToString(index, false);
                case LuaType.Table:
                    if (IsStruct(t)) return TableToStruct(l, index, t);
                    if (IsCollection(t)) return TableToCollection(l, index, t);
                    l.PushCopy(index);
                    return new LuaTable(l.Ref(LuaRegistry.Index), env);
                case LuaType.Function:
                    l.PushCopy(index);
                    var f = new LuaFunction(l.Ref(LuaRegistry.Index), env);
                    return IsDelegate(t) ? f.Cast(t) : f;
                case LuaType.UserData: return FastGetCSObj(l, index);
            }
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        object TableToStruct(KLua l, int index, Type t)
        {
            object v = Activator.CreateInstance(t);
            index = l.AbsIndex(index);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                l.PushString(f.Name);
                if (l.RawGet(index) != LuaType.Nil) f.SetValue(v, ToObject(l, -1, f.FieldType));
                l.Pop(1);
            }
            return v;
        }

        // An array or List from the table's 1..n, a Dictionary from all its pairs.
        object TableToCollection(KLua l, int index, Type t)
        {
            index = l.AbsIndex(index);
            Type[] args = t.IsArray ? new[] { t.GetElementType() } : t.GetGenericArguments();
            if (args.Length == 2)
            {
                IDictionary d = (IDictionary)Activator.CreateInstance(t);
                l.PushNil();
                while (l.Next(index))
                {
                    d[ToObject(l, -2, args[0])] = ToObject(l, -1, args[1]);
                    l.Pop(1);
                }
                return d;
            }
            int n = (int)l.RawLen(index);
            IList list = t.IsArray ? Array.CreateInstance(args[0], n) : (IList)Activator.CreateInstance(t);
            for (int i = 0; i < n; i++)
            {
                l.RawGetInteger(index, i + 1);
                object v = ToObject(l, -1, args[0]);
                if (t.IsArray) list[i] = v; else list.Add(v);
                l.Pop(1);
            }
            return list;
        }

        internal Delegate Remember(Delegate d, LuaFunction f) { fromLua.AddOrUpdate(d, f); return d; }

        // ---- reflection ----

        MemberInfo[] Members(Type t, string name, bool isStatic)
        {
            var key = (t, name, isStatic);
            if (!members.TryGetValue(key, out MemberInfo[] ms))
                members[key] = ms = t.GetMember(name, MemberTypes.Field | MemberTypes.Property | MemberTypes.Method,
                    Pub | (isStatic ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance));
            return ms;
        }

        bool PushMember(KLua l, object o, MemberInfo[] ms)
        {
            foreach (MemberInfo m in ms)
            {
                if (m is FieldInfo f) { Push(l, f.GetValue(o)); return true; }
                if (m is PropertyInfo p && p.GetMethod?.IsPublic == true && p.GetIndexParameters().Length == 0) { Push(l, p.GetValue(o)); return true; }
            }
            return false;
        }

        bool SetMember(KLua l, object o, MemberInfo[] ms, int value)
        {
            foreach (MemberInfo m in ms)
            {
                if (m is FieldInfo f && !f.IsLiteral && !f.IsInitOnly) { f.SetValue(o, ToObject(l, value, f.FieldType)); return true; }
                if (m is PropertyInfo p && p.SetMethod?.IsPublic == true && p.GetIndexParameters().Length == 0) { p.SetValue(o, ToObject(l, value, p.PropertyType)); return true; }
            }
            return false;
        }

        // Pushes t's method group `name` as a Lua function (made once); instance methods take the object as first
        // argument (obj:Method()). False when t has no such method.
        bool PushMethod(KLua l, Type t, string name, bool instance)
        {
            var key = (t, name, instance);
            if (!methodRefs.TryGetValue(key, out int r))
            {
                MethodBase[] ms = Members(t, name, !instance).OfType<MethodInfo>().Where(m => !m.IsGenericMethodDefinition).ToArray();
                if (ms.Length == 0) return false;
                string full = t.Name + "." + name;
                PushFunction(l, L => Invoke(KLua.FromIntPtr(L), ms, instance ? 2 : 1, instance, full));
                methodRefs[key] = r = l.Ref(LuaRegistry.Index);
            }
            PushRef(l, r);
            return true;
        }

        int Invoke(KLua l, MethodBase[] ms, int first, bool instance, string name, Type valueType = null)
        {
            object self = null;
            if (instance && (self = FastGetCSObj(l, 1)) == null) return Error(l, "call " + name + " on an object (obj:" + name.Split('.').Last() + "(...))");
            int n = Math.Max(0, l.GetTop() - first + 1), best = 0;
            MethodBase m = null;
            // The overload with the highest Score wins, and on a tie the earliest in ms wins; xLua
            // instead calls the first overload whose argument check passes.
            foreach (MethodBase c in ms)
            {
                int s = Score(l, c.GetParameters(), first, n);
                if (s > best) { best = s; m = c; }
            }
            if (m == null)
            {
                if (valueType != null && n == 0) { Push(l, Activator.CreateInstance(valueType)); return 1; }
                return Error(l, "invalid arguments to " + name);
            }
            object[] args = Args(l, m.GetParameters(), first, n);
            object r = m is ConstructorInfo ci ? ci.Invoke(args) : m.Invoke(self, args);
            if (m is MethodInfo mi && mi.ReturnType == typeof(void)) return 0;
            Push(l, r);
            return 1;
        }

        static bool IsParams(ParameterInfo[] ps) => ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute));

        // 0 = does not fit; otherwise 1 + the sum of the argument matches.
        int Score(KLua l, ParameterInfo[] ps, int first, int n)
        {
            bool pa = IsParams(ps);
            int fixedN = pa ? ps.Length - 1 : ps.Length, s = 1;
            if (n > fixedN && !pa) return 0;
            for (int i = 0; i < fixedN; i++)
            {
                if (i >= n) { if (!ps[i].IsOptional) return 0; continue; }
                int m = Match(l, first + i, ps[i].ParameterType);
                if (m == 0) return 0;
                s += m;
            }
            if (!pa) return s;
            Type arr = ps[fixedN].ParameterType, et = arr.GetElementType();
            if (n == ps.Length && arr.IsInstanceOfType(FastGetCSObj(l, first + fixedN))) return s + 3;
            for (int i = fixedN; i < n; i++)
            {
                int m = Match(l, first + i, et);
                if (m == 0) return 0;
                s += m;
            }
            return Math.Max(1, s - 1);
        }

        object[] Args(KLua l, ParameterInfo[] ps, int first, int n)
        {
            bool pa = IsParams(ps);
            int fixedN = pa ? ps.Length - 1 : ps.Length;
            var args = new object[ps.Length];
            for (int i = 0; i < fixedN; i++)
                args[i] = i < n ? ToObject(l, first + i, ps[i].ParameterType) : ps[i].HasDefaultValue ? ps[i].DefaultValue : Type.Missing;
            if (!pa) return args;
            Type arr = ps[fixedN].ParameterType;
            object whole = n == ps.Length ? FastGetCSObj(l, first + fixedN) : null;
            if (arr.IsInstanceOfType(whole))
            {
                args[fixedN] = whole;
                return args;
            }
            Array rest = Array.CreateInstance(arr.GetElementType(), Math.Max(0, n - fixedN));
            for (int i = 0; i < rest.Length; i++) rest.SetValue(ToObject(l, first + fixedN + i, arr.GetElementType()), i);
            args[fixedN] = rest;
            return args;
        }

        // __index fallback of every C# object: list elements by 0-based number, fields, properties, methods.
        int RefGet(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            object o = FastGetCSObj(l, 1);
            if (o == null) return Error(l, "attempt to index an invalid C# object");
            if (l.Type(2) == LuaType.Number && o is IList list) { Push(l, list[(int)l.ToInteger(2)]); return 1; }
            if (l.Type(2) != LuaType.String) { l.PushNil(); return 1; }
            string k = l.ToString(2, false);
            if (!PushMember(l, o, Members(o.GetType(), k, false)) && !PushMethod(l, o.GetType(), k, true)) l.PushNil();
            return 1;
        }

        int RefSet(IntPtr L)
        {
            KLua l = KLua.FromIntPtr(L);
            object o = FastGetCSObj(l, 1);
            if (o == null) return Error(l, "attempt to index an invalid C# object");
            if (l.Type(2) == LuaType.Number && o is IList list)
            {
                Type et = o.GetType().IsArray ? o.GetType().GetElementType() : o.GetType().IsGenericType ? o.GetType().GetGenericArguments()[0] : typeof(object);
                list[(int)l.ToInteger(2)] = ToObject(l, 3, et);
                return 0;
            }
            string k = l.Type(2) == LuaType.String ? l.ToString(2, false) : null;
            if (k != null && SetMember(l, o, Members(o.GetType(), k, false), 3)) return 0;
            return Error(l, "no writable member '" + k + "' in " + o.GetType().FullName);
        }

        // ---- CS.<namespace>.<Type> ----

        void MakeNamespace(KLua l, string prefix)
        {
            l.NewTable();
            l.NewTable();
            SetFn(l, "__index", L => NsIndex(KLua.FromIntPtr(L), prefix));
            l.SetMetaTable(-2);
        }

        int NsIndex(KLua l, string prefix)
        {
            if (l.Type(2) != LuaType.String) { l.PushNil(); return 1; }
            string name = l.ToString(2, false), full = prefix.Length == 0 ? name : prefix + "." + name;
            // found names stay in this table, so each is looked up once
            Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(full, false)).FirstOrDefault(x => x != null);
            if (t != null) PushClass(l, t);
            else if (IsNamespace(full)) MakeNamespace(l, full);
            else { l.PushNil(); return 1; }
            l.PushCopy(2);
            l.PushCopy(-2);
            l.RawSet(1);
            return 1;
        }

        bool IsNamespace(string full)
        {
            Assembly[] asms = AppDomain.CurrentDomain.GetAssemblies();
            if (namespaces == null || namespacesAsmCount != asms.Length)
            {
                namespaces = new HashSet<string>();
                namespacesAsmCount = asms.Length;
                foreach (Assembly a in asms)
                {
                    Type[] ts;
                    try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types; }
                    foreach (Type t in ts)
                        for (string ns = t?.Namespace; !string.IsNullOrEmpty(ns) && namespaces.Add(ns); )
                            ns = ns.LastIndexOf('.') is int i && i > 0 ? ns.Substring(0, i) : null;
                }
            }
            return namespaces.Contains(full);
        }

        internal void PushClass(KLua l, Type t)
        {
            if (!classRefs.ContainsKey(t) && !RunWrap(l, t))
            {
                l.NewTable();
                MakeClass(l, t, null);
                l.Pop(1);
            }
            PushRef(l, classRefs[t]);
        }

        // The class table is on top and stays there: statics and nested types by reflection, calling constructs.
        internal void MakeClass(KLua l, Type t, lua_CSFunction creator)
        {
            l.CheckStack(6);
            l.NewTable();
            SetFn(l, "__index", L => StaticGet(KLua.FromIntPtr(L), t));
            SetFn(l, "__newindex", L => StaticSet(KLua.FromIntPtr(L), t));
            SetFn(l, "__call", creator ?? (L => Invoke(KLua.FromIntPtr(L), t.GetConstructors(), 2, false, t.Name + " constructor", t.IsValueType ? t : null)));
            l.SetMetaTable(-2);
            PushHelper(l, "types");
            l.PushCopy(-2);
            Push(l, t);
            l.RawSet(-3);
            l.Pop(1);
            l.PushCopy(-1);
            classRefs[t] = l.Ref(LuaRegistry.Index);
        }

        int StaticGet(KLua l, Type t)
        {
            if (l.Type(2) != LuaType.String) { l.PushNil(); return 1; }
            string k = l.ToString(2, false);
            if (PushMember(l, null, Members(t, k, true))) return 1;
            Type nested = t.GetNestedType(k, Pub);
            if (nested != null) PushClass(l, nested);
            else if (!PushMethod(l, t, k, false) && !PushMethod(l, t, k, true)) { l.PushNil(); return 1; }
            l.PushCopy(2);
            l.PushCopy(-2);
            l.RawSet(1);
            return 1;
        }

        int StaticSet(KLua l, Type t)
        {
            string k = l.Type(2) == LuaType.String ? l.ToString(2, false) : null;
            if (k != null && SetMember(l, null, Members(t, k, true), 3)) return 0;
            return Error(l, "no writable static member '" + k + "' in " + t.FullName);
        }
    }
}
