/// <summary>
/// UI对象的状态
/// </summary>
public enum EnumObjectState
{
    None,
    Initial,
    Loading,
    Ready,
    Disable,
    Closing
}
