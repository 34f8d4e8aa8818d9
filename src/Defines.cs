/// <summary>
/// 全局定义
/// </summary>
public class Defines
{
    //心跳定时器的id（TimerHeap），0表示没有
    public static uint CheckHeart;
}
