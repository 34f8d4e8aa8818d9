/// <summary>
/// 资源地址：0为本地 1为远程
/// </summary>
public enum EnumProjectUrl
{
    Domestic,
    Remote
}
