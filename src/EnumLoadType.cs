/// <summary>
/// UI加载方式
/// </summary>
public enum EnumLoadType
{
    L_Resource,
    L_AssetBundle
}
