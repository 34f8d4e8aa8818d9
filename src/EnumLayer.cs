/// <summary>
/// UI层级（Lua按数值传入）
/// </summary>
public enum EnumLayer
{
    Scene,
    Game,
    GUI,
    Effect,
    PopWindow,
    KeyWindow
}
