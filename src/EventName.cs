/// <summary>
/// 事件名
/// </summary>
public class EventName
{
    //电量变化
    public const string GetBatteryLevel = "GetBatteryLevel";
    //打开登录界面
    public const string OpenLoginPanel = "OpenLoginPanel";
    //热更新完成，初始化资源配置
    public const string InitResourseConfig = "InitResourseConfig";
}
