/*
 * Exposes the GridAndLoop component to Lua through xLua. __Register builds an instance table of
 * methods, getters and setters keyed by name, plus a class entry whose call creates a new
 * instance. Every callback follows one pattern: find the ObjectTranslator for the Lua state, take
 * the target object from stack slot 1, then read or write one member. Setters take the new value
 * from slot 2, and each callback returns the number of values it pushed. Any C# exception thrown
 * inside a callback is caught and raised again as a Lua error whose message starts with "c#
 * exception:", so it never crosses the native boundary.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Static wrapper with no instance state; its only data is the cached delegates below, which
    /// every Lua state that registers the type shares.
    /// </summary>
    public class GridAndLoopWrap 
    {
        /// <summary>
        /// Each callback is wrapped once in a static delegate field. The same delegate object is
        /// then handed to native code on every registration and stays reachable while Lua may call
        /// it, rather than being a temporary the garbage collector could reclaim.
        /// </summary>
        private static LuaDLL.lua_CSFunction rePositionFunc = new LuaDLL.lua_CSFunction(_m_RePosition);
        private static LuaDLL.lua_CSFunction resetPositionFunc = new LuaDLL.lua_CSFunction(_m_ResetPosition);
        private static LuaDLL.lua_CSFunction getCellXFunc = new LuaDLL.lua_CSFunction(_g_get_cell_x);
        private static LuaDLL.lua_CSFunction getCellYFunc = new LuaDLL.lua_CSFunction(_g_get_cell_y);
        private static LuaDLL.lua_CSFunction getCullContentFunc = new LuaDLL.lua_CSFunction(_g_get_cullContent);
        private static LuaDLL.lua_CSFunction getMinIndexFunc = new LuaDLL.lua_CSFunction(_g_get_minIndex);
        private static LuaDLL.lua_CSFunction getMaxIndexFunc = new LuaDLL.lua_CSFunction(_g_get_maxIndex);
        private static LuaDLL.lua_CSFunction getArrangeTypeFunc = new LuaDLL.lua_CSFunction(_g_get_arrangeType);
        private static LuaDLL.lua_CSFunction getConstraintCountFunc = new LuaDLL.lua_CSFunction(_g_get_ConstraintCount);
        private static LuaDLL.lua_CSFunction getOnInitializeItemFunc = new LuaDLL.lua_CSFunction(_g_get_onInitializeItem);
        private static LuaDLL.lua_CSFunction getScrollFunc = new LuaDLL.lua_CSFunction(_g_get_mScroll);
        private static LuaDLL.lua_CSFunction setCellXFunc = new LuaDLL.lua_CSFunction(_s_set_cell_x);
        private static LuaDLL.lua_CSFunction setCellYFunc = new LuaDLL.lua_CSFunction(_s_set_cell_y);
        private static LuaDLL.lua_CSFunction setCullContentFunc = new LuaDLL.lua_CSFunction(_s_set_cullContent);
        private static LuaDLL.lua_CSFunction setMinIndexFunc = new LuaDLL.lua_CSFunction(_s_set_minIndex);
        private static LuaDLL.lua_CSFunction setMaxIndexFunc = new LuaDLL.lua_CSFunction(_s_set_maxIndex);
        private static LuaDLL.lua_CSFunction setArrangeTypeFunc = new LuaDLL.lua_CSFunction(_s_set_arrangeType);
        private static LuaDLL.lua_CSFunction setConstraintCountFunc = new LuaDLL.lua_CSFunction(_s_set_ConstraintCount);
        private static LuaDLL.lua_CSFunction setOnInitializeItemFunc = new LuaDLL.lua_CSFunction(_s_set_onInitializeItem);
        private static LuaDLL.lua_CSFunction setScrollFunc = new LuaDLL.lua_CSFunction(_s_set_mScroll);
        /// <summary>
        /// Passed to BeginClassRegister as the class constructor; it accepts only the zero-argument
        /// form.
        /// </summary>
        private static LuaDLL.lua_CSFunction createInstanceFunc = new LuaDLL.lua_CSFunction(__CreateInstance);
        /// <summary>
        /// Needs a valid Lua state. The translator found for L is the one that later pushes and
        /// reads GridAndLoop values in every callback below.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            var localTable = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(GridAndLoop);
            // The trailing counts match the registrations that follow: no metamethods, 2 methods,
            // 9 getters and 9 setters. Adding or removing a RegisterFunc call means changing the
            // matching count here.
            Utils.BeginObjectRegister(type, L, localTable, 0, 2, 9, 9);

            // Every call between BeginObjectRegister and EndObjectRegister adds to the
            // instance-side tables, so these names are the ones Lua code uses on a GridAndLoop
            // object.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RePosition", rePositionFunc);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResetPosition", resetPositionFunc);
            // Each field name gets a getter here and a matching setter further down. A name left
            // out of one table would be readable but not writable, or the reverse.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "cell_x", getCellXFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "cell_y", getCellYFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "cullContent", getCullContentFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "minIndex", getMinIndexFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "maxIndex", getMaxIndexFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "arrangeType", getArrangeTypeFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ConstraintCount", getConstraintCountFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "onInitializeItem", getOnInitializeItemFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mScroll", getScrollFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "cell_x", setCellXFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "cell_y", setCellYFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "cullContent", setCullContentFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "minIndex", setMinIndexFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "maxIndex", setMaxIndexFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "arrangeType", setArrangeTypeFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ConstraintCount", setConstraintCountFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "onInitializeItem", setOnInitializeItemFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mScroll", setScrollFunc);

            
			// Closes the instance tables started above. All the extra hooks are passed as null, so
			// only the named methods, getters and setters are added.
			Utils.EndObjectRegister(type, L, localTable, null, null,
			    null, null, null);

		    // Registers the class side with createInstanceFunc as its constructor. No static
		    // fields, getters or setters are registered before EndClassRegister closes it.
		    Utils.BeginClassRegister(type, L, createInstanceFunc, 1, 0, 0);
			
			Utils.EndClassRegister(type, L, localTable);
            
        }
        
		/// <summary>
		/// The attribute marks the method as a native callback with the lua_CSFunction signature,
		/// which ahead-of-time compiled builds need when native Lua calls into managed code.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
			try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
				// Only a stack depth of exactly 1 builds an object. For example, a call that
				// passes one extra argument leaves depth 2, skips this branch and reaches the
				// invalid-arguments error below.
				if(LuaDLL.Lua.lua_gettop(L) == 1)
				{
					
					GridAndLoop __cl_gen_ret = new GridAndLoop();
					// The new instance is pushed as the single result, matching the return count
					// of 1.
					localTable.Push(L, __cl_gen_ret);
                    
					return 1;
				}
				
			} catch(System.Exception __gen_e) {
				// luaL_error raises the Lua error and does not return normally; the return only
				// satisfies the C# signature.
				return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
			}
            // Reached when the stack depth matched no branch above.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to GridAndLoop constructor!");
            
        }
        
        
        /// <summary>
        /// The receiver is taken from slot 1, so Lua must call this with a colon or pass the object
        /// explicitly. Any further arguments are ignored because none are read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RePosition(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
            
            
                // If slot 1 holds an object of another type, the cast throws InvalidCastException.
                // If it yields null, the call below throws NullReferenceException. Both are caught
                // and become Lua errors.
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
            
                
                    gen_to_be_invoked.RePosition(  );
                    
                    
                    // Zero results, so the Lua caller receives no return value.
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as _m_RePosition: the receiver comes from slot 1 and nothing is pushed back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResetPosition(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
            
            
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
            
                
                    gen_to_be_invoked.ResetPosition(  );
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Getters read only slot 1. The value is pushed onto the Lua stack, and the final return
        /// of 1 tells Lua one result is there.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_cell_x(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                // xlua_pushinteger pushes the field as a Lua integer.
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.cell_x);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Only reached after a successful push; the error path leaves through luaL_error
            // instead.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_cell_y(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.cell_y);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the field as a Lua boolean, so Lua sees true or false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_cullContent(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushboolean(L, gen_to_be_invoked.cullContent);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_minIndex(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.minIndex);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_maxIndex(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.maxIndex);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The enum value goes through the translator's generic Push rather than a primitive push,
        /// so Lua receives whatever form the translator uses for GridAndLoop.ArrangeType.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_arrangeType(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                localTable.Push(L, gen_to_be_invoked.arrangeType);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ConstraintCount(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.ConstraintCount);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes the stored delegate through the translator, the same path used for the object
        /// reference in the mScroll getter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_onInitializeItem(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                localTable.Push(L, gen_to_be_invoked.onInitializeItem);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The ScrollRect reference is pushed as a translator-managed object, the same form that
        /// _s_set_mScroll reads back from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_mScroll(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                localTable.Push(L, gen_to_be_invoked.mScroll);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setters take the target from slot 1 and the new value from slot 2, assign it, and return
        /// 0 because nothing is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_cell_x(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                // xlua_tointeger converts slot 2 to an int before the assignment.
                gen_to_be_invoked.cell_x = LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_cell_y(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                gen_to_be_invoked.cell_y = LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_cullContent(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness: nil and false give false, and every other
                // value gives true. For example, passing 0 from Lua sets cullContent to true.
                gen_to_be_invoked.cullContent = LuaDLL.Lua.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_minIndex(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                gen_to_be_invoked.minIndex = LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_maxIndex(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                gen_to_be_invoked.maxIndex = LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// The enum cannot be read with a primitive call, so the translator fills gen_value through
        /// its out parameter before the field is assigned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_arrangeType(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                GridAndLoop.ArrangeType gen_value;
                // If the translator throws while converting slot 2, the field keeps its old value,
                // because the assignment on the next line never runs.
                localTable.Get(L, 2, out gen_value);
				gen_to_be_invoked.arrangeType = gen_value;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ConstraintCount(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                gen_to_be_invoked.ConstraintCount = LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// GetDelegate turns the value at slot 2 into a GridAndLoop.OnInitializeItem delegate, so a
        /// Lua function can be stored as the callback.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_onInitializeItem(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                gen_to_be_invoked.onInitializeItem = localTable.GetDelegate<GridAndLoop.OnInitializeItem>(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// GetObject is asked for a ScrollRect. The cast in the assignment then requires the result
        /// to be a ScrollRect or null; any other object throws InvalidCastException, which is
        /// caught and becomes a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_mScroll(System.IntPtr L)
        {
		    try {
                ObjectTranslator localTable = ObjectTranslatorPool.Instance.Find(L);
			
                GridAndLoop gen_to_be_invoked = (GridAndLoop)localTable.FastGetCSObj(L, 1);
                gen_to_be_invoked.mScroll = (UnityEngine.UI.ScrollRect)localTable.GetObject(L, 2, typeof(UnityEngine.UI.ScrollRect));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
