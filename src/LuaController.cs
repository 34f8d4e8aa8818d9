/// <summary>
/// 把服务器消息转给Lua
/// </summary>
public class LuaController : Singleton<LuaController>
{
    public static LuaController instance()
    {
        return Instance;
    }

    /// <summary>
    /// 调用Lua的消息函数 GameMain.OnMsg
    /// </summary>
    public void CallMsgLuaFunction(int headCode, string message)
    {
        // When LuaManager.Instance is null the message is dropped, not kept for later.
        if (LuaManager.Instance == null)
        {
            return;
        }
        LuaManager.Instance.CallFunction("GameMain.OnMsg", headCode, message);
    }
}
