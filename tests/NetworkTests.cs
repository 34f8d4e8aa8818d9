// HTTP requests and their dispatch, the SDK login and callbacks, the SDK data reports,
// order apply and the password hash, with their error paths.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using BrivoRix.Unity3d;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NetworkTests
{
    /// <summary>
    /// Relative path. HttpManager joins it to HttpURL.BASE_URL, while HttpEasePost in the second
    /// test is given the joined url itself.
    /// </summary>
    const string Url = "/user/netlogin";

    /// <summary>
    /// Builds the one form field the login endpoint reads. The answer echoes the username, which
    /// the tests then match in got.data and in the Lua log lines.
    /// </summary>
    static Dictionary<string, string> Form(string username)
    {
        return new Dictionary<string, string> { { "sauth_json", "{\"username\":\"" + username + "\"}" } };
    }

    /// <summary>
    /// Counts matches in everything logged since the last Fresh(). Splitting gives one more piece
    /// than there are matches: "x|y|z" split on "|" gives three pieces, so two matches.
    /// </summary>
    static int Count(string text) { return TestHost.Output.Split(text).Length - 1; }

    /// <summary>
    /// Takes the newest SDK data-report line whose JSON has the given type, because Last keeps the
    /// final match, and parses the text after the prefix. Last throws if no such line was logged,
    /// which fails the test.
    /// </summary>
    static JsonData Report(string type)
    {
        string line = TestHost.Output.Split('\n').Last(l => l.StartsWith("SdkU3d.DRPF: ") && l.Contains("\"type\":\"" + type + "\""));
        return JsonMapper.ToObject(line.Substring("SdkU3d.DRPF: ".Length));
    }

    /// <summary>
    /// Convert.ToHexString yields upper-case hex, so callers set the case the compared hash uses.
    /// </summary>
    static string Hex(string s) { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s))); }

    /// <summary>
    /// Drives one POST end to end: the response reaches the listener registered for the relative
    /// url and, for Status 100, is also passed to Lua.
    /// </summary>
    [Fact]
    public void HttpManagerPostsWithTheTokenAndRoutesStatus100ToTheUrlsListenerAndToLua()
    {
        TestHost.StartGame();
        HttpEventHandle.Instance.RemoveNetResponse(Url);
        ClientResponse got = null;
        GameController.login.AddHttpServerListener(Url, r => got = r);

        HttpManager.Instance.POSTRequest(Url, Form("alice"), "tok123");

        Assert.True(TestHost.Run(() => got != null, 10));
        Assert.Contains("请求的url:http://master.develop.welrenia.com/user/netlogin", TestHost.Output);
        Assert.Contains("Token:***", TestHost.Output);
        Assert.Equal(Url, got.httpUrl);
        Assert.Equal(100, got.status);
        Assert.Equal("alice", got.data["username"]);
        // For Lua the message id is 0 and the body is the server's JSON with Status first, then
        // the echoed username.
        Assert.Contains("GameMain.OnMsg: 0 {\"Status\":100,\"username\":\"alice\"}", TestHost.Output);
    }

    [Fact]
    public void OtherStatusGoesToStatusWithTheUrlARepeatedUrlIsDroppedEasePostKeysByTheFullUrlGateListenersAreUnique()
    {
        TestHost.StartGame();
        List<ClientResponse> status = new List<ClientResponse>(), full = new List<ClientResponse>();
        // Non-100 answers are dispatched under the literal key "Status": httpUrl holds that key
        // and httpUrl2 holds the path that was posted.
        GameController.msg.AddHttpServerListener("Status", r => status.Add(r));
        string fullUrl = HttpURL.BASE_URL + Url;
        GameController.msg.AddHttpServerListener(fullUrl, r => full.Add(r));

        // no sauth_json: the game server answers another Status
        HttpManager.Instance.POSTRequest(Url, new Dictionary<string, string> { { "x", "1" } }, "t");
        Assert.True(TestHost.Run(() => status.Count == 1, 10));
        Assert.Equal("Status", status[0].httpUrl);
        Assert.Equal(Url, status[0].httpUrl2);
        Assert.Equal(0, status[0].status);
        Assert.Contains("sauth_json missing", status[0].message);

        // the same url twice in a row: one request; once answered, the url can be sent again
        int sent = Count("请求的url:");
        HttpManager.Instance.POSTRequest(Url, Form("bob"));
        HttpManager.Instance.POSTRequest(Url, Form("carol"));
        Assert.True(TestHost.Run(() => TestHost.Output.Contains("GameMain.OnNetLogin: {\"Status\":100,\"username\":\"bob\"}"), 10));
        // Pumps 0.3 s more with a condition that never holds, so a second request, had it been
        // sent, would be logged before the count.
        TestHost.Run(() => false, 0.3f);
        Assert.Equal(sent + 1, Count("请求的url:"));
        Assert.DoesNotContain("carol", TestHost.Output);

        // HttpEasePost takes the full url and keys the answer by it
        HttpEasePost.Instance.POSTRequest(fullUrl, Form("dave"), "t");
        Assert.True(TestHost.Run(() => full.Count == 1, 10));
        Assert.Equal(100, full[0].status);
        Assert.Equal("dave", full[0].data["username"]);
        // The ease-post answer went only to the full-url listener; the Status listener still holds
        // its one earlier entry.
        Assert.Single(status);

        // a second gate listener for one code is refused and logged; the first stays
        GameController.msg.AddGateServerListener(1001, r => { });
        GameController.msg.AddGateServerListener(1001, r => { });
        Assert.Contains("命令重复注册：1001___MsgController", TestHost.Output);
        Assert.True(SocketEventHandle.Instance.GetNetCommandAction(1001));
    }

    [Fact]
    public void WithTheServerStoppedAPostShowsTheNoNetworkPopupAndTheNetLoginOnlyLogs()
    {
        TestHost.StartGame();
        // Killing the server leaves the proxy port named in HTTP_PROXY unanswered, so every
        // request below fails.
        TestHost.StopServer();

        HttpManager.Instance.POSTRequest(Url, Form("eve"));
        // The popup is created over later frames and its label is filled in after that, hence the
        // second wait.
        Assert.True(TestHost.Run(() => GameObject.Find("UIPopWinModule") != null, 10));
        GameObject pop = GameObject.Find("UIPopWinModule");
        Text label = DisplayUtil.GetChildComponent<Text>(pop, "MessageLabel");
        Assert.True(TestHost.Run(() => label.text != "", 10));
        Assert.Equal("当前网络不可用，请检查手机设置是否打开WIFI或移动网络!", label.text);
        Assert.Equal("PopWindow", pop.transform.parent.name);
        Assert.Contains("error is :", TestHost.Output);

        // after a failure the same url goes out again
        HttpManager.Instance.POSTRequest(Url, Form("eve"));
        // A second error line shows the failed url was not kept as pending; a pending url would be
        // dropped, as in the second test.
        Assert.True(TestHost.Run(() => Count("error is :") == 2, 10));
        // the sign-out path is joined to the host with its slash
        HttpManager.Instance.POSTRequest(HttpURL.SignOutRequest);
        Assert.True(TestHost.Run(() => TestHost.Output.Contains("请求的url:http://master.develop.welrenia.com/role/SignOut"), 10));

        // the SDK login's own POST fails: logged, nothing dispatched
        LuaHelper.SdkU3dLogin();
        Assert.True(TestHost.Run(() => TestHost.Output.Contains("WWW error: "), 10));
        Assert.DoesNotContain("GameMain.OnNetLogin: {\"Status\":100,\"username\":\"eve\"}", TestHost.Output);
    }

    /// <summary>
    /// The united-login feature delays the SDK sign-in by about two seconds. The test times it and
    /// checks the single Identification report and the last-username record in PlayerPrefs.
    /// </summary>
    [Fact]
    public void UnitedLoginSignsIn2sLaterReportsPostsRecordsTheUserAndReachesLua()
    {
        TestHost.StartGame();
        // StartGame's own login leaves test10001 as the last username, which the sign-in as 10002
        // below replaces.
        Assert.Equal("test10001", PlayerPrefs.GetString("上一次username"));
        LuaHelper.EnterPlayerManager();
        int reports = Count("SdkU3d.DRPF: ");
        // The SDK reads both variables: the feature turns on united login and the uid picks the
        // test account. The finally block resets them so later tests see neither.
        Environment.SetEnvironmentVariable("SDK_FEATURES", "FEATURE_NEED_UNITED_LOGIN");
        Environment.SetEnvironmentVariable("SDK_TEST_UID", "10002");
        try
        {
            DateTime t0 = DateTime.Now;
            LuaManager.Instance.DoSttring("CS.LuaHelper.SdkU3dLogin()");
            Assert.True(TestHost.Run(() => TestHost.Output.Contains("SdkU3d.ntLogin: test account 10002"), 10));
            // Elapsed time from the Lua call to the sign-in line, 1.9 to 5 s, allows for the
            // two-second delay plus frame pumping.
            Assert.InRange((DateTime.Now - t0).TotalSeconds, 1.9, 5);
            // Cleared as soon as the sign-in is seen, so the later login runs without delay.
            Environment.SetEnvironmentVariable("SDK_FEATURES", null);
            Assert.True(TestHost.Run(() => TestHost.Output.Contains("GameMain.OnMsg: 0 {\"Status\":100,\"username\":\"test10002\"}"), 10));
            Assert.Contains("GameMain.OnNetLogin: {\"Status\":100,\"username\":\"test10002\"}", TestHost.Output);
            Assert.Equal(reports + 1, Count("SdkU3d.DRPF: "));
            JsonData id = Report("Identification");
            Assert.Equal("10002@ad.local_test", Strip((string)id["account_id"]));
            Assert.Equal("ad", (string)id["os_name"]);
            Assert.Equal(GlobalDataScript.getIpv4(), (string)id["ip"]);
            // reach_login_time is Unix seconds taken during the login, so it lies between 10 s
            // before now and 1 s after.
            Assert.InRange(long.Parse((string)id["reach_login_time"]) - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -10, 1);
            // another user than last time: the player-manager record is cleared
            Assert.Equal("test10002", PlayerPrefs.GetString("上一次username"));
            Assert.False(LuaHelper.isFirstEnterPlayerManager());

            // the same user again (no feature: at once): kept
            LuaHelper.EnterPlayerManager();
            LuaHelper.SdkU3dLogin();
            Assert.True(TestHost.Run(() => Count("GameMain.OnNetLogin: {\"Status\":100,\"username\":\"test10002\"}") == 2, 10));
            Assert.True(LuaHelper.isFirstEnterPlayerManager());
        }
        finally
        {
            Environment.SetEnvironmentVariable("SDK_FEATURES", null);
            Environment.SetEnvironmentVariable("SDK_TEST_UID", null);
        }
    }

    /// <summary>
    /// Fresh() builds no GameMain scene, so the SDK callback receiver is created by hand under the
    /// name the test looks up.
    /// </summary>
    [Fact]
    public void LogoutAndTheSdkCallbacksAreHandledAndShareInfoFollowsThePlatform()
    {
        TestHost.Fresh();
        new GameObject("SdkU3dCallbackMessage").AddComponent<SdkU3dCallbackMessage>();
        Assert.False(LuaHelper.ShowLogOutButton());
        Environment.SetEnvironmentVariable("SDK_FEATURES", "FEATURE_HAS_LOGOUT");
        try { Assert.True(LuaHelper.ShowLogOutButton()); }
        finally { Environment.SetEnvironmentVariable("SDK_FEATURES", null); }
        LuaHelper.ntLogout();
        Assert.True(TestHost.Run(() => TestHost.Output.Contains("登出成功"), 10));

        GameObject sdk = GameObject.Find("SdkU3dCallbackMessage");
        // Each entry completes the JSON begun in the SendMessage below by closing the callbackType
        // string and adding code and data, e.g. {"callbackType":"OnContinue","code":0,"data":"c"}.
        foreach (string cb in new[] {
            "OnOrderCheck\",\"code\":0,\"data\":{\"orderId\":\"A1\",\"orderStatus\":2}",
            "OnOrderCheck\",\"code\":1,\"data\":{\"orderId\":\"A3\",\"orderStatus\":3}",
            "OnContinue\",\"code\":0,\"data\":\"c\"", "OnLeaveSdk\",\"code\":2,\"data\":\"l\"",
            "OnShare\",\"code\":0,\"data\":true", "OnSuccess\",\"code\":0,\"data\":{\"code\":7,\"message\":\"fine\"}",
            "OnFailure\",\"code\":0,\"data\":{\"code\":8,\"message\":\"bad\"}", "OnFinishInit\",\"code\":0,\"data\":\"i\"" })
        {
            sdk.SendMessage("OnSdkMsgCallback", "{\"callbackType\":\"" + cb + "}");
        }
        string log = TestHost.Output;
        // Keeps the OnOrderCheck lines and the pay result lines in log order, each cut after its
        // first colon. A line without a colon, like "pay successfully", gives IndexOf -1 and is
        // kept whole. So A1 with code 0 is followed by success and A3 with code 1 by failure.
        Assert.Equal("code=0 order=A1 status=2|pay successfully|code=1 order=A3 status=3|pay fail|",
            string.Concat(log.Split('\n').Where(l => l.StartsWith("pay ") || l.Contains("OnOrderCheck: "))
            .Select(l => l.Substring(l.IndexOf(':') + 1).Trim() + "|")));
        Assert.Contains("OnContinue: code=0, msg=c", log);
        Assert.Contains("OnLeaveSdk: code=2, msg=l", log);
        Assert.Contains("OnShare: code=0, msg=True", log);
        Assert.Contains("OnSuccess: code=7, message=fine", log);
        Assert.Contains("OnFailure: code=8, message=bad", log);
        Assert.Contains("SdkU3d.setJFSauthWithKey: ip=127.0.0.1 False", log);
        sdk.SendMessage("OnSdkMsgCallback", "{\"callbackType\":\"OnExitView\",\"code\":0,\"data\":\"bye\"}");
        Assert.Contains("SdkU3d.exit", TestHost.Output);
        Assert.Contains("Application.Quit", TestHost.Output);

        // ToJsonData reads Application.platform. On Android it writes scope, type and shareChannel
        // and leaves out localImage; on iPhone it writes shareScope, shareType and localImage.
        ShareInfo share = new ShareInfo { shareScope = ShareInfo.SCOPE_CIRCLE, shareType = ShareInfo.TYPE_LINK, title = "t", shareChannel = 2, localImage = "a.png" };
        share.toUserList.Add("u1");
        JsonData android = share.ToJsonData();
        Application.platform = RuntimePlatform.IPhonePlayer;
        JsonData iphone = share.ToJsonData();
        Application.platform = RuntimePlatform.Android;
        Assert.Equal("[\"u1\"]", (string)android["toUserList"]);
        Assert.Equal("SCOPE_CIRCLE|TYPE_LINK|2", android["scope"] + "|" + android["type"] + "|" + android["shareChannel"]);
        Assert.False(android.ContainsKey("localImage"));
        Assert.Equal("SCOPE_CIRCLE|TYPE_LINK|a.png", iphone["shareScope"] + "|" + iphone["shareType"] + "|" + iphone["localImage"]);
        Assert.False(iphone.ContainsKey("scope"));
        Assert.Equal("t", (string)iphone["title"]);
    }

    /// <summary>
    /// Sends the three role reports and reads back the fields each carried, then checks the props
    /// UserInfo_All sets and the stage each stage call leaves.
    /// </summary>
    [Fact]
    public void RoleReportsCarryTheirFieldsAndTheStageCallsSetTheStage()
    {
        TestHost.Fresh();
        SdkU3d.setPropStr("UIN", "10001");
        // Taken before the calls, so the login and logout times lie 0 to 2 s after it.
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // The arguments map to create_time, server, role id and role name, as the CreateRole
        // assert below reads them; nation 86 is not passed in.
        LuaHelper.CreateRole("1700000000", 3, 42, "Hero");
        // The last argument becomes last_logout_time. LogoutRole later reports this role, not the
        // one created above.
        LuaHelper.LoginRole("1700000001", 4, 43, "Hera", "1700000100");
        // money_sum is read when LogoutRole reports and is reset afterwards, so the static does
        // not carry 30 into other tests.
        GlobalDataScript.money_sum = 30;
        LuaHelper.LogoutRole();
        GlobalDataScript.money_sum = 0;

        JsonData create = Report("CreateRole"), login = Report("LoginRole"), logout = Report("LogoutRole");
        Assert.Equal("USERINFO_STAGE_CREATE_ROLE", SdkU3d.getPropStr("USERINFO_STAGE"));
        Assert.Equal("10001@ad.local_test", Strip((string)create["account_id"]));
        Assert.Equal("42@ad.local_test|Hero|1700000000|3|86", Strip(create["role_id"] + "|" + create["role_name"] + "|" + create["create_time"] + "|" + create["server"] + "|" + create["nation"]));
        Assert.Equal("43@ad.local_test|Hera|1700000001|4|1700000100", Strip(login["role_id"] + "|" + login["role_name"] + "|" + login["create_time"] + "|" + login["server"] + "|" + login["last_logout_time"]));
        Assert.InRange(long.Parse((string)login["login_time"]) - now, 0, 2);
        // LogoutRole reports the role LoginRole kept, with the time of this logout
        Assert.Equal("43@ad.local_test|Hera|1700000001|4|30", Strip(logout["role_id"] + "|" + logout["role_name"] + "|" + logout["create_time"] + "|" + logout["server"] + "|" + logout["money_sum"]));
        Assert.InRange(long.Parse((string)logout["logout_time"]) - now, 0, 2);
        Assert.Equal(GlobalDataScript.getIpv6(), (string)logout["ipv6"]);

        LuaHelper.UserInfo_All(3, "S3", "u42", "Hero", 1700000000);
        foreach (string field in new[] { "USERINFO_HOSTID=3", "USERINFO_HOSTNAME=S3", "USERINFO_UID=u42", "USERINFO_NAME=Hero", "USERINFO_ROLE_CTIME=1700000000" })
            Assert.Contains(field, TestHost.Output);
        Assert.Equal("3|S3|女", SdkU3d.getPropStr("region_id") + "|" + SdkU3d.getPropStr("region_name") + "|" + SdkU3d.getPropStr("UGENDER"));

        // Each stage call overwrites USERINFO_STAGE and the prefix is cut, so
        // USERINFO_STAGE_ENTER_SERVER gives "ENTER_SERVER ".
        string stages = "";
        foreach (Action stage in new Action[] { LuaHelper.Enter_Server, LuaHelper.Create_Role, LuaHelper.Leave_Server, LuaHelper.Enter_Scene, LuaHelper.EXIT_GAME })
        {
            stage();
            stages += SdkU3d.getPropStr("USERINFO_STAGE").Replace("USERINFO_STAGE_", "") + " ";
        }
        Assert.Equal("ENTER_SERVER CREATE_ROLE LEAVE_SERVER ENTER_SCENE EXIT_GAME ", stages);
    }

    /// <summary>
    /// OrderApply.apply posts and returns its Payment directly, with no frames pumped. The server
    /// answers 403, so the payment fails with no order id and an error naming the code.
    /// </summary>
    [Fact]
    public void OrderApplyIsRefusedByTheBillingStandInAndThePaymentSaysWhy()
    {
        TestHost.Fresh();
        TestHost.StartServer();
        Payment pay = OrderApply.apply("10001", "gem", "6");
        Assert.False(pay.success);
        Assert.Null(pay.order_id);
        Assert.True(pay.error_msg.Contains("403"), pay.error_msg);
    }

    /// <summary>
    /// Checks Check.GetMD5 against the well-known MD5 of "abc", rebuilds the salted hash step by
    /// step, and checks the timestamp against the clock.
    /// </summary>
    [Fact]
    public void PasswordHashIsTheSaltedDoubleMd5AndTheTimeStampIsUnixSeconds()
    {
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Check.GetMD5("abc"));
        // The salt is the upper-case hex MD5 of the salt text. The password hash is the lower-case
        // hex MD5 of password plus salt, then the lower-case hex MD5 of that result plus the salt
        // again.
        string salt = Hex("PASSWORD_SALT_PLACEHOLDER").ToUpperInvariant();
        string once = Hex("密码123" + salt).ToLowerInvariant();
        Assert.Equal(Hex(once + salt).ToLowerInvariant(), Check.encodPwd("密码123"));
        Assert.InRange(long.Parse(Check.GetTimeStamp()) - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -1, 1);
    }

    // The account ids end in the SDK's fixed host suffix after ".win."; the tests check what comes before it.
    static string Strip(object value)
    {
        return System.Text.RegularExpressions.Regex.Replace(value.ToString(), @"\.win\.[^|]*", "");
    }
}
