/*
 * Holds app-wide static values and small helpers. getIpv4 and getIpv6 share one scan over the
 * network interfaces that are up and return the first unicast address of the requested family, or
 * the loopback text if none is found. CloseHeartTime and ClearHeartTime act on the heartbeat timer
 * id stored in Defines.CheckHeart.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

/// <summary>
/// 全局数据
/// </summary>
public class GlobalDataScript
{
    //应用版本号
    public static string AndroidV = "1.0.0";
    public static string IOSV = "1.0.0";
    //累计充值
    public static int money_sum;

    public static string getIpv4()
    {
        return GetAddress(AddressFamily.InterNetwork, IPAddress.Loopback);
    }

    public static string getIpv6()
    {
        return GetAddress(AddressFamily.InterNetworkV6, IPAddress.IPv6Loopback);
    }

    /// <summary>
    /// 本机第一个非回环（也非链路本地）地址，没有则返回回环地址
    /// </summary>
    private static string GetAddress(AddressFamily family, IPAddress fallback)
    {
        foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
        {
            if (ni.OperationalStatus != OperationalStatus.Up)
            {
                continue;
            }
            foreach (UnicastIPAddressInformation info in ni.GetIPProperties().UnicastAddresses)
            {
                // IsIPv6LinkLocal is false for IPv4 addresses, so for IPv4 only loopback is
                // excluded; the order the interfaces are listed in decides which address wins.
                if (info.Address.AddressFamily == family && !IPAddress.IsLoopback(info.Address) && !info.Address.IsIPv6LinkLocal)
                {
                    return info.Address.ToString();
                }
            }
        }
        return fallback.ToString();
    }

    /// <summary>
    /// 停止心跳定时器
    /// </summary>
    public static void CloseHeartTime()
    {
        // A zero id means no timer and is skipped; the stored id is not reset here, which is what
        // ClearHeartTime does.
        if (Defines.CheckHeart != 0)
        {
            TimerHeap.DelTimer(Defines.CheckHeart);
        }
    }

    /// <summary>
    /// 清除心跳定时器的id
    /// </summary>
    public static void ClearHeartTime()
    {
        Defines.CheckHeart = 0;
    }
}
