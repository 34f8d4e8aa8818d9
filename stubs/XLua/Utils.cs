// Stand-in for xLua's XLua.Utils: the registration calls of the generated wraps (src/XLua/CSObjectWrap).
// BeginObjectRegister pushes four tables: meta, methods, getters, setters, so the wraps' index constants are
// the last three's stack positions counted from the top while the four are open (-3, -2, -1).
using System;
using XLua.LuaDLL;
using KLua = KeraLua.Lua;

namespace XLua
{
    public static class Utils
    {
        public const int METHOD_IDX = -3;
        public const int GETTER_IDX = -2;
        public const int SETTER_IDX = -1;

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            KLua l = KLua.FromIntPtr(L);
            l.CheckStack(8);
            l.CreateTable(0, meta_count);
            l.CreateTable(0, method_count);
            l.CreateTable(0, getter_count);
            l.CreateTable(0, setter_count);
        }

        // __index: methods, then getters (called with the object), then reflection; __newindex: setters
        // (called with object and value), then reflection. Pops the four tables.
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, lua_CSFunction csIndexer,
            lua_CSFunction csNewIndexer, Type base_type, lua_CSFunction arrayIndexer, lua_CSFunction arrayNewIndexer)
        {
            translator.EndObject(KLua.FromIntPtr(L), type);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, lua_CSFunction func)
            => ObjectTranslatorPool.Instance.Find(L).SetFn(KLua.FromIntPtr(L), name, func, idx);

        // Pushes the class table (CS.<Type>): calling it runs the creator; other keys go to reflection.
        public static void BeginClassRegister(Type type, IntPtr L, lua_CSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            KLua l = KLua.FromIntPtr(L);
            l.CreateTable(0, class_field_count);
            ObjectTranslatorPool.Instance.Find(L).MakeClass(l, type, creator);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            KLua.FromIntPtr(L).Pop(1);
        }
    }
}
