/*
 * Lets Lua scripts drive TimeClock objects through xLua. __Register fills the instance metatable
 * with eight methods and gives the class table a constructor, so Lua makes a clock by calling the
 * class and then uses clock:New, clock:Cancel and the rest. Each callback takes the clock from
 * stack slot 1, converts the remaining Lua arguments, calls the TimeClock member and pushes any
 * result, returning the number of values it pushed. New and Cancel choose an overload by argument
 * count and Lua types, while the other wrappers convert their slots without checking. A C#
 * exception or an unmatched argument list becomes a Lua error.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    public class TimeClockWrap 
    {
        /// <summary>
        /// These static fields hold the delegates handed to Lua, one per callback. __Register
        /// creates each one on its first run and reuses it on later runs, for example for a second
        /// Lua state. The static reference keeps each delegate reachable for as long as native code
        /// may call it.
        /// </summary>
        private static XLua.LuaDLL.lua_CSFunction newFunc;
        private static XLua.LuaDLL.lua_CSFunction cancelFunc;
        private static XLua.LuaDLL.lua_CSFunction containsFunc;
        private static XLua.LuaDLL.lua_CSFunction pauseFunc;
        private static XLua.LuaDLL.lua_CSFunction continueFunc;
        private static XLua.LuaDLL.lua_CSFunction resetTimeFunc;
        private static XLua.LuaDLL.lua_CSFunction getRemainTimeFunc;
        private static XLua.LuaDLL.lua_CSFunction checkClockFunc;
        private static XLua.LuaDLL.lua_CSFunction createInstanceFunc;
        
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TimeClock);
			// The 8 matches the eight METHOD_IDX registrations below; keep it in step when a
			// wrapped method is added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 8, 0, 0, -1);
			
			
			
			
			 
			
			
			 
			 
			
			
			
			// New is an instance method, separate from the constructor registered on the class
			// table below: Lua first creates a clock by calling TimeClock() and then calls
			// clock:New(...) on it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "New", newFunc == null ? (newFunc = new XLua.LuaDLL.lua_CSFunction(_m_New)) : newFunc);
			
			
			
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Cancel", cancelFunc == null ? (cancelFunc = new XLua.LuaDLL.lua_CSFunction(_m_Cancel)) : cancelFunc);
			
			
			
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Contains", containsFunc == null ? (containsFunc = new XLua.LuaDLL.lua_CSFunction(_m_Contains)) : containsFunc);
			
			
			
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Pause", pauseFunc == null ? (pauseFunc = new XLua.LuaDLL.lua_CSFunction(_m_Pause)) : pauseFunc);
			
			
			
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Continue", continueFunc == null ? (continueFunc = new XLua.LuaDLL.lua_CSFunction(_m_Continue)) : continueFunc);
			
			
			
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetTime", resetTimeFunc == null ? (resetTimeFunc = new XLua.LuaDLL.lua_CSFunction(_m_ResetTime)) : resetTimeFunc);
			
			
			
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRemainTime", getRemainTimeFunc == null ? (getRemainTimeFunc = new XLua.LuaDLL.lua_CSFunction(_m_GetRemainTime)) : getRemainTimeFunc);
			
			
			
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckClock", checkClockFunc == null ? (checkClockFunc = new XLua.LuaDLL.lua_CSFunction(_m_CheckClock)) : checkClockFunc);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // The class table's constructor is __CreateInstance, cached like the method delegates;
		    // no static members are registered between this call and EndClassRegister.
		    Utils.BeginClassRegister(type, L, createInstanceFunc == null ? (createInstanceFunc = new XLua.LuaDLL.lua_CSFunction(__CreateInstance)) : createInstanceFunc, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        
        /// <summary>
        /// Lua reaches this through the class table's __call metamethod, which passes the table
        /// itself as argument 1. A stack top of exactly 1 therefore means the script passed no
        /// arguments, and that is the only case served because only the parameterless TimeClock
        /// constructor is wrapped; TimeClock(5) falls through to the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    TimeClock gen_ret = new TimeClock();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Any exception from the constructor is reported as a Lua error carrying the full
                // exception text, so it surfaces in the script rather than escaping into native
                // Lua code.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to TimeClock constructor!");
            
        }
        
        
        /// <summary>
        /// Dispatches clock:New(...) to one of six TimeClock.New overloads. The stack top counts
        /// the clock in slot 1, so it is one more than the number of arguments the script wrote,
        /// and each branch also checks the Lua type of every slot. No overload returns anything to
        /// Lua, so every branch returns 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_New(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
                // The colon call puts the clock in slot 1; if that slot holds some other C# object
                // the cast throws and the catch turns it into a Lua error.
                TimeClock gen_to_be_invoked = (TimeClock)translator.FastGetCSObj(L, 1);
            
            
            
            
            {
                    int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Short form without a key: a number then a callback. Example: clock:New(1.5, f)
                // gives a stack top of 3 and a duration of 1.5. clock:New("k", f) also has top 3
                // but fails here because slot 2 is not a number, and no other branch takes 3
                // slots.
                if(gen_param_count == 3&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& translator.Assignable<UnityEngine.Events.UnityAction>(L, 3)) 
                {
                    // Lua numbers are doubles; the cast narrows to float, so a duration such as
                    // 0.1 arrives as the nearest float value.
                    float duration = (float)LuaAPI.lua_tonumber(L, 2);
                    UnityEngine.Events.UnityAction cb = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 3);
                    
                    gen_to_be_invoked.New( duration, cb );
                    
                    
                    
                    return 0;
                }
                // Full form: key, duration, callback, loop flag, completion callback taking a
                // ulong, id and rateSources. The key may be nil or a string, the loop flag must be
                // a real Lua boolean rather than any truthy value, and the id may be a plain Lua
                // number or an xLua uint64 value.
                if(gen_param_count == 8&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& translator.Assignable<UnityEngine.Events.UnityAction>(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)&& translator.Assignable<UnityEngine.Events.UnityAction<ulong>>(L, 6)&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7) || LuaAPI.lua_isuint64(L, 7))&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 8)) 
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    float duration = (float)LuaAPI.lua_tonumber(L, 3);
                    UnityEngine.Events.UnityAction cb = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 4);
                    bool isLoop = LuaAPI.lua_toboolean(L, 5);
                    UnityEngine.Events.UnityAction<ulong> completeDelegate = translator.GetDelegate<UnityEngine.Events.UnityAction<ulong>>(L, 6);
                    ulong id = LuaAPI.lua_touint64(L, 7);
                    float rateSources = (float)LuaAPI.lua_tonumber(L, 8);
                    
                    gen_to_be_invoked.New( key, duration, cb, isLoop, completeDelegate, id, rateSources );
                    
                    
                    
                    return 0;
                }
                // The 7-, 6-, 5- and 4-slot branches each drop the last parameter of the previous
                // form, so a script can leave out arguments only from the end: first rateSources,
                // then id, then the completion callback, then the loop flag.
                if(gen_param_count == 7&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& translator.Assignable<UnityEngine.Events.UnityAction>(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)&& translator.Assignable<UnityEngine.Events.UnityAction<ulong>>(L, 6)&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7) || LuaAPI.lua_isuint64(L, 7))) 
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    float duration = (float)LuaAPI.lua_tonumber(L, 3);
                    UnityEngine.Events.UnityAction cb = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 4);
                    bool isLoop = LuaAPI.lua_toboolean(L, 5);
                    UnityEngine.Events.UnityAction<ulong> completeDelegate = translator.GetDelegate<UnityEngine.Events.UnityAction<ulong>>(L, 6);
                    ulong id = LuaAPI.lua_touint64(L, 7);
                    
                    gen_to_be_invoked.New( key, duration, cb, isLoop, completeDelegate, id );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 6&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& translator.Assignable<UnityEngine.Events.UnityAction>(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)&& translator.Assignable<UnityEngine.Events.UnityAction<ulong>>(L, 6)) 
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    float duration = (float)LuaAPI.lua_tonumber(L, 3);
                    UnityEngine.Events.UnityAction cb = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 4);
                    bool isLoop = LuaAPI.lua_toboolean(L, 5);
                    UnityEngine.Events.UnityAction<ulong> completeDelegate = translator.GetDelegate<UnityEngine.Events.UnityAction<ulong>>(L, 6);
                    
                    gen_to_be_invoked.New( key, duration, cb, isLoop, completeDelegate );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 5&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& translator.Assignable<UnityEngine.Events.UnityAction>(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)) 
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    float duration = (float)LuaAPI.lua_tonumber(L, 3);
                    UnityEngine.Events.UnityAction cb = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 4);
                    bool isLoop = LuaAPI.lua_toboolean(L, 5);
                    
                    gen_to_be_invoked.New( key, duration, cb, isLoop );
                    
                    
                    
                    return 0;
                }
                // Keyed form with only duration and callback. Example: clock:New("k", 2, f) has
                // top 4 and arrives here with key "k" and duration 2; clock:New(nil, 2, f) matches
                // as well because the key slot accepts nil.
                if(gen_param_count == 4&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& translator.Assignable<UnityEngine.Events.UnityAction>(L, 4)) 
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    float duration = (float)LuaAPI.lua_tonumber(L, 3);
                    UnityEngine.Events.UnityAction cb = translator.GetDelegate<UnityEngine.Events.UnityAction>(L, 4);
                    
                    gen_to_be_invoked.New( key, duration, cb );
                    
                    
                    
                    return 0;
                }
            }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, for example a string duration, a loop flag of 1
            // instead of true, or more than seven arguments; the Lua call then fails with this
            // message.
            return LuaAPI.luaL_error(L, "invalid arguments to TimeClock.New!");
            
        }
        
        /// <summary>
        /// Maps clock:Cancel(key) and clock:Cancel(key, flag) onto the two Cancel overloads and
        /// pushes their boolean result as the single return value. The key may be nil or a string
        /// and the flag must be a real boolean, so clock:Cancel("k", 1) matches neither branch and
        /// raises the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Cancel(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
                TimeClock gen_to_be_invoked = (TimeClock)translator.FastGetCSObj(L, 1);
            
            
            
            
            {
                    int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)) 
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    bool bCallbackFun = LuaAPI.lua_toboolean(L, 3);
                    
                        var gen_ret = gen_to_be_invoked.Cancel( key, bCallbackFun );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))) 
                {
                    string key = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.Cancel( key );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
            }
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to TimeClock.Cancel!");
            
        }
        
        /// <summary>
        /// Unlike New and Cancel, this wrapper and the ones after it check neither the argument
        /// count nor the argument types: slot 2 is converted with lua_tostring whatever it holds,
        /// and the boolean from Contains is pushed as one return value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Contains(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                TimeClock gen_to_be_invoked = (TimeClock)translator.FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                
                    var gen_ret = gen_to_be_invoked.Contains( key );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Same unchecked slot layout as Contains, but nothing is pushed, so the Lua call returns
        /// no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Pause(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                TimeClock gen_to_be_invoked = (TimeClock)translator.FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                
                gen_to_be_invoked.Pause( key );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Mirrors the Pause wrapper: key from slot 2, no checks, no return values.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Continue(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                TimeClock gen_to_be_invoked = (TimeClock)translator.FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                
                gen_to_be_invoked.Continue( key );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Slot 3 goes through lua_tonumber, which yields 0 for a value it cannot convert, so
        /// clock:ResetTime("k") without a time passes 0 to ResetTime rather than raising an error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ResetTime(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                TimeClock gen_to_be_invoked = (TimeClock)translator.FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                float time = (float)LuaAPI.lua_tonumber(L, 3);
                
                gen_to_be_invoked.ResetTime( key, time );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// The remaining time is pushed as a Lua number, giving the script one numeric return
        /// value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetRemainTime(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                TimeClock gen_to_be_invoked = (TimeClock)translator.FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                
                    var gen_ret = gen_to_be_invoked.GetRemainTime( key );
                    LuaAPI.lua_pushnumber(L, gen_ret);
                
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Pushes the boolean from CheckClock for the given key as the single return value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CheckClock(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                TimeClock gen_to_be_invoked = (TimeClock)translator.FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                
                    var gen_ret = gen_to_be_invoked.CheckClock( key );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		
		
		
    }
}
