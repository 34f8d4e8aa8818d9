/*
 * Lets Lua scripts read and change TreeViewItemCountData objects through xLua. __Register gives
 * the instance metatable two methods plus a getter and a setter for each of five fields, and gives
 * the class table a constructor that builds an instance from a call with no arguments. Every
 * callback takes the object from stack slot 1; the methods and setters read their input from slot
 * 2, and the getters push the current field value. Integer fields travel through xlua_tointeger
 * and xlua_pushinteger, the boolean field through lua_toboolean and lua_pushboolean, and any C#
 * exception is reported to Lua as an error.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    public class TreeViewItemCountDataWrap 
    {
        /// <summary>
        /// Cached delegates, one per callback, created on the first __Register run and reused
        /// afterwards; the static references keep them reachable while native Lua code may call
        /// them.
        /// </summary>
        private static XLua.LuaDLL.lua_CSFunction isChildFunc;
        private static XLua.LuaDLL.lua_CSFunction getChildIndexFunc;
        private static XLua.LuaDLL.lua_CSFunction getTreeItemIndexFunc;
        private static XLua.LuaDLL.lua_CSFunction getChildCountFunc;
        private static XLua.LuaDLL.lua_CSFunction getIsExpandFunc;
        private static XLua.LuaDLL.lua_CSFunction getBeginIndexFunc;
        private static XLua.LuaDLL.lua_CSFunction getEndIndexFunc;
        private static XLua.LuaDLL.lua_CSFunction setTreeItemIndexFunc;
        private static XLua.LuaDLL.lua_CSFunction setChildCountFunc;
        private static XLua.LuaDLL.lua_CSFunction setIsExpandFunc;
        private static XLua.LuaDLL.lua_CSFunction setBeginIndexFunc;
        private static XLua.LuaDLL.lua_CSFunction setEndIndexFunc;
        private static XLua.LuaDLL.lua_CSFunction createInstanceFunc;
        
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TreeViewItemCountData);
			// The 2 methods, 5 getters and 5 setters match the registrations below; change these
			// counts together with them when a member is added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 2, 5, 5, -1);
			
			
			
			
			 
			
			
			 
			
			
			
			// Lua calls these as item:IsChild(i) and item:GetChildIndex(i); the colon puts the
			// item in slot 1 and the index in slot 2.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsChild", isChildFunc == null ? (isChildFunc = new XLua.LuaDLL.lua_CSFunction(_m_IsChild)) : isChildFunc);
			
			
			
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetChildIndex", getChildIndexFunc == null ? (getChildIndexFunc = new XLua.LuaDLL.lua_CSFunction(_m_GetChildIndex)) : getChildIndexFunc);
			
			
			
			
			// Each of the five fields has a getter under GETTER_IDX and a setter under SETTER_IDX
			// with the same Lua name, so both reading item.mChildCount and assigning
			// item.mChildCount = n reach the C# member directly, with no check in between.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "mTreeItemIndex", getTreeItemIndexFunc == null ? (getTreeItemIndexFunc = new XLua.LuaDLL.lua_CSFunction(_g_get_mTreeItemIndex)) : getTreeItemIndexFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mChildCount", getChildCountFunc == null ? (getChildCountFunc = new XLua.LuaDLL.lua_CSFunction(_g_get_mChildCount)) : getChildCountFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mIsExpand", getIsExpandFunc == null ? (getIsExpandFunc = new XLua.LuaDLL.lua_CSFunction(_g_get_mIsExpand)) : getIsExpandFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mBeginIndex", getBeginIndexFunc == null ? (getBeginIndexFunc = new XLua.LuaDLL.lua_CSFunction(_g_get_mBeginIndex)) : getBeginIndexFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mEndIndex", getEndIndexFunc == null ? (getEndIndexFunc = new XLua.LuaDLL.lua_CSFunction(_g_get_mEndIndex)) : getEndIndexFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mTreeItemIndex", setTreeItemIndexFunc == null ? (setTreeItemIndexFunc = new XLua.LuaDLL.lua_CSFunction(_s_set_mTreeItemIndex)) : setTreeItemIndexFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mChildCount", setChildCountFunc == null ? (setChildCountFunc = new XLua.LuaDLL.lua_CSFunction(_s_set_mChildCount)) : setChildCountFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mIsExpand", setIsExpandFunc == null ? (setIsExpandFunc = new XLua.LuaDLL.lua_CSFunction(_s_set_mIsExpand)) : setIsExpandFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mBeginIndex", setBeginIndexFunc == null ? (setBeginIndexFunc = new XLua.LuaDLL.lua_CSFunction(_s_set_mBeginIndex)) : setBeginIndexFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mEndIndex", setEndIndexFunc == null ? (setEndIndexFunc = new XLua.LuaDLL.lua_CSFunction(_s_set_mEndIndex)) : setEndIndexFunc);
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // The class table's constructor is __CreateInstance; no static members are registered
		    // before EndClassRegister.
		    Utils.BeginClassRegister(type, L, createInstanceFunc == null ? (createInstanceFunc = new XLua.LuaDLL.lua_CSFunction(__CreateInstance)) : createInstanceFunc, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        
        /// <summary>
        /// Called through the class table, which Lua passes as argument 1, so a stack top of 1
        /// means the script gave no arguments. Only that case builds an instance;
        /// TreeViewItemCountData(3) reaches the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    TreeViewItemCountData gen_ret = new TreeViewItemCountData();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Exceptions from the constructor become a Lua error with the full exception text
                // instead of crossing into native Lua code.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to TreeViewItemCountData constructor!");
            
        }
        
        
        /// <summary>
        /// No count or type check is made: the index is whatever xlua_tointeger makes of slot 2,
        /// passed straight to IsChild, whose boolean is pushed as one return value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsChild(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // Slot 1 must hold a TreeViewItemCountData; any other C# object makes the cast
                // throw, which the catch turns into a Lua error.
                TreeViewItemCountData gen_to_be_invoked = (TreeViewItemCountData)translator.FastGetCSObj(L, 1);
                int index = LuaAPI.xlua_tointeger(L, 2);
                
                    var gen_ret = gen_to_be_invoked.IsChild( index );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Converts slot 2 the same unchecked way and returns the int from GetChildIndex to Lua
        /// through xlua_pushinteger as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetChildIndex(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                TreeViewItemCountData gen_to_be_invoked = (TreeViewItemCountData)translator.FastGetCSObj(L, 1);
                int tableIndex = LuaAPI.xlua_tointeger(L, 2);
                
                    var gen_ret = gen_to_be_invoked.GetChildIndex( tableIndex );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
        
        /// <summary>
        /// Each getter pushes one value and returns 1. The return sits after the try, so it only
        /// runs when the push succeeded; an exception returns through luaL_error instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_mTreeItemIndex(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TreeViewItemCountData gen_to_be_invoked = (TreeViewItemCountData)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.mTreeItemIndex);
            } 
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_mChildCount(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TreeViewItemCountData gen_to_be_invoked = (TreeViewItemCountData)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.mChildCount);
            } 
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// This is the one boolean member, so this getter uses lua_pushboolean where the others
        /// push integers.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_mIsExpand(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TreeViewItemCountData gen_to_be_invoked = (TreeViewItemCountData)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.mIsExpand);
            } 
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_mBeginIndex(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TreeViewItemCountData gen_to_be_invoked = (TreeViewItemCountData)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.mBeginIndex);
            } 
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_mEndIndex(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TreeViewItemCountData gen_to_be_invoked = (TreeViewItemCountData)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.mEndIndex);
            } 
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Each setter takes the object from slot 1 and the new value from slot 2, writes the
        /// member and returns 0 because it pushes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_mTreeItemIndex(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TreeViewItemCountData gen_to_be_invoked = (TreeViewItemCountData)translator.FastGetCSObj(L, 1);
                // Integer setters such as this one store the result of xlua_tointeger on slot 2
                // without range or type checks, so a script can write a negative index or count.
                gen_to_be_invoked.mTreeItemIndex = LuaAPI.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_mChildCount(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TreeViewItemCountData gen_to_be_invoked = (TreeViewItemCountData)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.mChildCount = LuaAPI.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// lua_toboolean follows Lua truthiness: only nil and false become false, so item.mIsExpand
        /// = 0 sets the member to true.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_mIsExpand(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TreeViewItemCountData gen_to_be_invoked = (TreeViewItemCountData)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.mIsExpand = LuaAPI.lua_toboolean(L, 2);
            } 
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// The begin and end index setters are independent: nothing here keeps mBeginIndex and
        /// mEndIndex in any order relative to each other.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_mBeginIndex(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TreeViewItemCountData gen_to_be_invoked = (TreeViewItemCountData)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.mBeginIndex = LuaAPI.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_mEndIndex(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TreeViewItemCountData gen_to_be_invoked = (TreeViewItemCountData)translator.FastGetCSObj(L, 1);
                // Like the other setters, a failure while reading slot 2 or writing the member is
                // reported as a Lua error rather than thrown.
                gen_to_be_invoked.mEndIndex = LuaAPI.xlua_tointeger(L, 2);
            } 
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
