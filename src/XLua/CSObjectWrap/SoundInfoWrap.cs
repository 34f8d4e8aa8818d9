/*
 * Exposes the SoundInfo class to Lua through XLua, so scripts can construct it, call its methods
 * and read or write its properties. __Register fills the object metatable with method, getter and
 * setter callbacks and the class table with a constructor. Every callback follows the same path:
 * find the ObjectTranslator bound to the Lua state, take the SoundInfo receiver from stack slot 1,
 * convert the remaining slots to C# values, invoke the member, and push any result back.
 * Overloaded members are chosen by argument count and Lua value types. Any C# exception is turned
 * into a Lua error whose message starts with "c# exception:".
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Static holder for the registration routine and the native callbacks. Each callback takes the
    /// raw Lua state pointer and returns how many values it left on the Lua stack.
    /// </summary>
    public class SoundInfoWrap
    {
        /// <summary>
        /// Must run before Lua touches SoundInfo, because the callbacks are only reachable through
        /// the tables built here. Begin/End calls must stay paired in this order, object side
        /// first, then class side.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // The translator belongs to this Lua state and handles both pushing C# objects and
            // reading them back from stack slots.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(SoundInfo);
            // The counts 13, 9 and 7 match the 13 methods, 9 getters and 7 setters registered
            // below. Keep them in step when adding or removing a registration.
            Utils.BeginObjectRegister(type, L, translator, 0, 13, 9, 7, -1);
            
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Cast", _m_Cast);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Clear", _m_Clear);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddCacheAduio", _m_AddCacheAduio);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnLoadGameObjectComplete", _m_OnLoadGameObjectComplete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateAudio", _m_CreateAudio);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Dispose", _m_Dispose);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Follow", _m_Follow);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsPlaying", _m_IsPlaying);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayAudio", _m_PlayAudio);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopAudio", _m_StopAudio);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UnCast", _m_UnCast);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UnFollow", _m_UnFollow);
			// Nine getters but only seven setters: Delay and Loop get no setter here, so Lua can
			// read them but not assign them through this wrap.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "AudioVolume", _g_get_AudioVolume);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Mute", _g_get_Mute);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Delay", _g_get_Delay);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Loop", _g_get_Loop);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Name", _g_get_Name);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UsingFakeGameObject", _g_get_UsingFakeGameObject);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Duration", _g_get_Duration);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mAudioSource", _g_get_mAudioSource);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "StartDate", _g_get_StartDate);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "AudioVolume", _s_set_AudioVolume);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Mute", _s_set_Mute);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Name", _s_set_Name);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "UsingFakeGameObject", _s_set_UsingFakeGameObject);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Duration", _s_set_Duration);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mAudioSource", _s_set_mAudioSource);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "StartDate", _s_set_StartDate);
            
			
			// No extra metamethods or custom index/newindex fallbacks are passed, so lookups go
			// only through the entries registered above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // __CreateInstance is the creator behind SoundInfo(...) calls from Lua. No static
		    // getters or setters are registered on the class table.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// The attribute marks this static method as a callback that native code may call, which
        /// ahead-of-time compiled platforms need. Every callback below carries it for the same
        /// reason.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                // Calling the class from Lua passes the class table itself as the first argument,
                // so a stack height of 1 means the call had no user arguments. SoundInfo() builds
                // a new object; SoundInfo(x) falls through to the error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    SoundInfo gen_ret = new SoundInfo();
                    // The new object is pushed as userdata, and returning 1 tells Lua one value is
                    // the result.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                // luaL_error raises a Lua error and does not return normally; the return statement
                // only satisfies the C# signature. The full exception text, including the stack
                // trace, becomes the Lua message.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count did not match the one accepted form.
            return LuaAPI.luaL_error(L, "invalid arguments to SoundInfo constructor!");
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Cast(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Slot 1 is the receiver, supplied by Lua's colon syntax such as info:Cast(go). If
                // slot 1 holds an object of another type, the cast throws and the catch below
                // reports it as a Lua error.
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
            
                // The stack height includes the receiver, so count 3 means two user arguments.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The three-argument form requires a real boolean in slot 3. info:Cast(go, true)
                // lands here, while info:Cast(go, 1) matches neither branch, because the count is
                // 3 and 1 is a number, and so ends in the invalid-arguments error.
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)) 
                {
                    UnityEngine.GameObject _parent = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    bool _needCache = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.Cast( _parent, _needCache );
                    
                    
                    
                    return 0;
                }
                // One user argument selects the overload without the cache flag, and the flag's
                // value is left to SoundInfo.Cast.
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 2)) 
                {
                    UnityEngine.GameObject _parent = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked.Cast( _parent );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when neither the count nor the argument types fit either overload.
            return LuaAPI.luaL_error(L, "invalid arguments to SoundInfo.Cast!");
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Clear(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Clear has no overloads, so the stack height is never checked and any extra
                // arguments are silently ignored. Dispose, CreateAudio, Reset and StopAudio below
                // follow the same pattern.
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    gen_to_be_invoked.Clear(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddCacheAduio(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
                // No count or type check is done before conversion; whatever GetObject produces
                // for slot 2 is cast to ResourceInfo. A value of another C# type throws on the
                // cast and becomes a Lua error.
                ResourceInfo _resInfo = (ResourceInfo)translator.GetObject(L, 2, typeof(ResourceInfo));
                
                gen_to_be_invoked.AddCacheAduio( _resInfo );
                
            
                
                return 0;
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnLoadGameObjectComplete(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
                // This is the same unchecked conversion as AddCacheAduio. It exposes the
                // load-completion handler to Lua, so a script can pass a ResourceInfo to it
                // directly.
                ResourceInfo _info = (ResourceInfo)translator.GetObject(L, 2, typeof(ResourceInfo));
                
                gen_to_be_invoked.OnLoadGameObjectComplete( _info );
                
            
                
                return 0;
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CreateAudio(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    // This is a bare forwarding call with no result; returning 0 means Lua
                    // receives nothing back.
                    gen_to_be_invoked.CreateAudio(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Dispose(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    // Only the C# Dispose is invoked here; the Lua userdata for this object stays
                    // valid until Lua collects it.
                    gen_to_be_invoked.Dispose(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Follow(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
            
                // Here too the count includes the receiver: 2 means a parent only, and 3 means a
                // parent plus a local position.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.Transform>(L, 2)) 
                {
                    UnityEngine.Transform _parent = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    
                    gen_to_be_invoked.Follow( _parent );
                    
                    
                    
                    return 0;
                }
                // The Vector3 overload is tried second, but the counts differ, so order does not
                // matter between these two branches. info:Follow(t, Vector3(0, 1, 0)) has count 3
                // and lands here.
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.Transform>(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)) 
                {
                    UnityEngine.Transform _parent = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    // Vector3 is read through translator.Get with an out parameter rather than
                    // GetObject, so the struct is filled directly instead of being returned boxed.
                    UnityEngine.Vector3 _locPos;translator.Get(L, 3, out _locPos);
                    
                    gen_to_be_invoked.Follow( _parent, _locPos );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A Follow call with no parent, or with a slot-2 value that is not a Transform, ends
            // here.
            return LuaAPI.luaL_error(L, "invalid arguments to SoundInfo.Follow!");
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsPlaying(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                        // Unlike the void wrappers, this pushes the C# boolean as a Lua boolean
                        // and returns 1, so info:IsPlaying() yields true or false in Lua.
                        bool gen_ret = gen_to_be_invoked.IsPlaying(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlayAudio(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
            
                // There are three overloads, tried from most to fewest arguments. Each one matches
                // exactly one stack height, so at most one branch can apply.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Slot 3 must have Lua type number. A numeric string such as "0.5" reports
                // LUA_TSTRING, fails this test, and does not fall into the next branch either,
                // because the count is 3.
                if(gen_param_count == 3&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)) 
                {
                    bool _isGolbel = LuaAPI.lua_toboolean(L, 2);
                    // lua_tonumber returns a double, which is narrowed to float.
                    // info:PlayAudio(true, 0.5) passes volume 0.5f.
                    float _volume = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.PlayAudio( _isGolbel, _volume );
                    
                    
                    
                    return 0;
                }
                // info:PlayAudio(false) lands here and leaves the volume to SoundInfo's own
                // overload.
                if(gen_param_count == 2&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)) 
                {
                    bool _isGolbel = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.PlayAudio( _isGolbel );
                    
                    
                    
                    return 0;
                }
                // A bare info:PlayAudio() has only the receiver on the stack, so it takes the
                // parameterless overload.
                if(gen_param_count == 1) 
                {
                    
                    gen_to_be_invoked.PlayAudio(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any non-boolean first argument, such as info:PlayAudio(1), reaches this error
            // whatever the count.
            return LuaAPI.luaL_error(L, "invalid arguments to SoundInfo.PlayAudio!");
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Reset(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    // Reset exists on the C# side, and Lua reaches it through this wrapper with no
                    // arguments checked.
                    gen_to_be_invoked.Reset(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StopAudio(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    gen_to_be_invoked.StopAudio(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UnCast(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                        // The GameObject returned by UnCast is pushed through the translator so
                        // Lua receives it as an object reference. Returning 1 makes it the call's
                        // single result.
                        UnityEngine.GameObject gen_ret = gen_to_be_invoked.UnCast(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UnFollow(IntPtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
            
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The optional flag must be a real boolean. info:UnFollow(nil) has count 2 but
                // fails the type test, and so errors instead of defaulting.
                if(gen_param_count == 2&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2)) 
                {
                    bool _reset = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.UnFollow( _reset );
                    
                    
                    
                    return 0;
                }
                if(gen_param_count == 1) 
                {
                    
                    // The wrapper itself supplies true for the no-argument form, so
                    // info:UnFollow() behaves exactly like info:UnFollow(true).
                    gen_to_be_invoked.UnFollow( true );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for more than one user argument or a non-boolean flag.
            return LuaAPI.luaL_error(L, "invalid arguments to SoundInfo.UnFollow!");
            
        }
        
        
        /// <summary>
        /// Property getters receive the object in slot 1 and push one value. The pushes sit inside
        /// the try, while the return 1 sits after it, so an exception skips the return and raises a
        /// Lua error instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AudioVolume(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // lua_pushnumber takes a double, so the value is widened for Lua; every Lua number
                // read back later through the setter is narrowed to float again.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.AudioVolume);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Mute(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // Pushed as a true Lua boolean, so Lua code can test it directly.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.Mute);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Delay(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // Delay is exposed read-only: it is pushed as a number, and no setter exists for
                // it in this wrap.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.Delay);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Loop(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // Loop is also read-only from Lua; only this getter is registered for it.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.Loop);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Name(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // The C# string is pushed as a Lua string copy; later changes to the Lua value do
                // not affect the object's Name.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.Name);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UsingFakeGameObject(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // This is the same boolean push as Mute; the matching setter below uses Lua
                // truthiness, not a strict type check.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.UsingFakeGameObject);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Duration(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // Duration is pushed as a Lua number, and assignments from Lua go through
                // _s_set_Duration.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.Duration);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_mAudioSource(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // The AudioSource reference goes through translator.Push, so Lua gets a handle to
                // the same component, not a copy.
                translator.Push(L, gen_to_be_invoked.mAudioSource);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_StartDate(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // StartDate is pushed as a Lua number. Because the setter narrows to float, a
                // value written from Lua comes back at float precision.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.StartDate);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setters read the new value from slot 2, with the object in slot 1, and return 0 because
        /// an assignment yields nothing. No setter checks the Lua type of its value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AudioVolume(IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // lua_tonumber turns numeric strings into numbers and anything else into 0.
                // info.AudioVolume = "0.3" stores 0.3f, while info.AudioVolume = "loud" stores 0.
                gen_to_be_invoked.AudioVolume = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Mute(IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness: only nil and false give false. So
                // info.Mute = 0 or info.Mute = "" sets Mute to true.
                gen_to_be_invoked.Mute = LuaAPI.lua_toboolean(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Name(IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // The value comes through lua_tostring with no type check first, so any value it
                // can convert is accepted.
                gen_to_be_invoked.Name = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_UsingFakeGameObject(IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // This is the same truthiness rule as Mute: any value other than nil or false
                // turns the flag on.
                gen_to_be_invoked.UsingFakeGameObject = LuaAPI.lua_toboolean(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Duration(IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // The Lua double is narrowed to float on assignment, so extra precision beyond
                // float is dropped.
                gen_to_be_invoked.Duration = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_mAudioSource(IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // GetObject resolves slot 2 as an AudioSource; a value of another C# type throws
                // on the cast and surfaces as a Lua error.
                gen_to_be_invoked.mAudioSource = (UnityEngine.AudioSource)translator.GetObject(L, 2, typeof(UnityEngine.AudioSource));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_StartDate(IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                SoundInfo gen_to_be_invoked = (SoundInfo)translator.FastGetCSObj(L, 1);
                // Float narrowing costs precision for large values. Assigning 1234567.89 stores
                // 1234567.875, because adjacent floats near 1.2 million are 0.125 apart.
                gen_to_be_invoked.StartDate = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
