/// <summary>
/// Holds the server base address, chosen by SelectHttpUrl from isLocal, plus relative request paths
/// that HttpManager appends to it.
/// </summary>
public class HttpURL
{
    public static string BASE_URL;

    public static void SelectHttpUrl(bool isLocal)
    {
        BASE_URL = !isLocal ? "http://master.develop.welrenia.com" : "http://master.test.welrenia.cn";
    }

    public static string ApplePayBackRequest = "/IAPPay/iap_back_notify.htm?";

    //登录接口------------
    public static string NeteaseNetLogin = "/user/netlogin";

    //请求-----
    public static string SignOutRequest = "/role/SignOut";
}
