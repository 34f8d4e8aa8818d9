/// <summary>
/// Lua界面：逻辑在与界面同名的Lua模块中（require后调用 模块名.SetUI）
/// </summary>
public class LuaBaseUI : BaseUI
{
    protected override void OnAwake()
    {
        //模块返回表时也放到全局表中
        LuaManager.Instance.DoSttring("local m = require '" + name + "' if type(m) == 'table' then " + name + " = m end", name);
    }

    protected override void SetUI(params object[] uiParams)
    {
        // Calls the global function <name>.SetUI with the UI parameters, relying on OnAwake having
        // put the module table under that global name.
        LuaManager.Instance.CallFunction(name + ".SetUI", uiParams);
    }
}
