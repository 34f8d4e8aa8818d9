/// <summary>
/// JSON配置资源，加载后内容保存在text中
/// </summary>
public class JSONInfo : ResourceInfo
{
    public string text;

    public JSONInfo(string id, string name, int type, string url) : base(id, name, type, url)
    {
    }

    public override void dispose()
    {
        // The text is dropped first, then base.dispose unloads any bundle and clears both load
        // flags.
        text = null;
        base.dispose();
    }
}
