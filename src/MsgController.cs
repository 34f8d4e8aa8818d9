/// <summary>
/// 消息Controller对象
/// </summary>
public class MsgController : Controller
{

}
