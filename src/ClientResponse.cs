using System.Collections.Generic;

/// <summary>
/// 服务器返回的数据
/// </summary>
public class ClientResponse
{
    //请求的地址（分发的键），状态不为100时为"Status"
    public string httpUrl;
    //状态不为100时保存原来的请求地址
    public string httpUrl2;
    //返回的原始文本
    public string message;
    //解析后的数据
    public Dictionary<string, object> data;
    //状态码，100为成功
    public int status;
    //消息号（长连接的命令号）
    public int headCode;
}
