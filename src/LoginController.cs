using UnityEngine;

/// <summary>
/// 登录Controller对象
/// </summary>
public class LoginController : Controller
{

}
