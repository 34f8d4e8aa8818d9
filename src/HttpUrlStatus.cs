/// <summary>
/// Keeps one static flag, false by default, which callers set and read through two accessors.
/// </summary>
public class HttpURLStatus
{
    static bool URLNetEase = false;

    public static void SetNetEaseUrlStatus(bool status)
    {
        URLNetEase = status;
    }

    public static bool GetNetEaseUrlStatus()
    {
        return URLNetEase;
    }
}
