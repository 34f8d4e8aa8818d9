/// <summary>
/// Lua文件的加载方式
/// </summary>
public enum EnumScript
{
    IphoneLoad,
    FileLoad
}
