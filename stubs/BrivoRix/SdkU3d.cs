// Stand-in for the platform SDK's Unity facade (BrivoRix.Unity3d.SdkU3d), a sign-in service: a property store, a local
// test account signed in by ntLogin, callbacks delivered on a later frame to the GameObject "SdkU3dCallbackMessage",
// and logs of what the game reports. Settings: env SDK_FEATURES (comma-separated feature names, read at each call;
// none by default) and SDK_TEST_UID (the test account's id, default 10001).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;

namespace BrivoRix.Unity3d
{
    public class SdkU3d
    {
        // The store starts with the app channel the SDK provides, so getPropStr("APP_CHANNEL") and getFFChannel agree.
        static readonly Dictionary<string, string> props = new Dictionary<string, string> { { "APP_CHANNEL", "local_test" } };

        public static void setPropStr(string key, string value) { props[key] = value; }

        public static void setPropInt(string key, int value) { props[key] = value.ToString(); }

        public static string getPropStr(string key)
        {
            string v;
            return props.TryGetValue(key, out v) ? v : null;
        }

        public static bool hasFeature(string feature)
        {
            string list = Environment.GetEnvironmentVariable("SDK_FEATURES") ?? "";
            return list.Split(',').Any(f => f.Trim() == feature);
        }

        public static void ntLogin()
        {
            string uid = Environment.GetEnvironmentVariable("SDK_TEST_UID");
            if (string.IsNullOrEmpty(uid)) uid = "10001";
            string user = "test" + uid, session = "session-" + uid;
            JsonData sauth = new JsonData();
            sauth["username"] = user;
            sauth["uid"] = uid;
            sauth["session"] = session;
            setPropStr("UIN", uid);
            setPropStr("SESSION", session);
            setPropStr("USR_NAME", user);
            setPropStr("SAUTH_JSON", sauth.ToJson());
            Debug.Log("SdkU3d.ntLogin: test account " + uid);
            Callback("OnLoginDone");
        }

        public static void ntLogout()
        {
            Debug.Log("SdkU3d.ntLogout: " + getPropStr("UIN"));
            foreach (string key in new[] { "UIN", "SESSION", "USR_NAME", "SAUTH_JSON" }) props.Remove(key);
            Callback("onLogoutDone");
        }

        public static void DRPF(string json)
        {
            Debug.Log("SdkU3d.DRPF: " + json);
        }

        public static void ntUpLoadUserInfo()
        {
            Debug.Log("SdkU3d.ntUpLoadUserInfo: " + string.Join(", ",
                props.Where(p => p.Key.StartsWith("USERINFO_")).Select(p => p.Key + "=" + p.Value)));
        }

        public static void ntOpenManager() { Debug.Log("SdkU3d.ntOpenManager"); }

        public static void ntShowCompactView(bool flag) { Debug.Log("SdkU3d.ntShowCompactView: " + flag + " " + getPropStr("COMPACT_URL")); }

        public static void setJFSauthWithKey(string key, string value, bool flag)
        {
            Debug.Log("SdkU3d.setJFSauthWithKey: " + key + "=" + value + " " + flag);
        }

        public static void exit() { Debug.Log("SdkU3d.exit"); }

        public static string getPlatform()
        {
            return Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "ad";
        }

        public static string getFFChannel() { return getPropStr("APP_CHANNEL"); }

        public static string getMobileIMEI() { return getPropStr("DEVICE_ID") ?? "000000000000000"; }

        // Sends {"callbackType":type,"code":0,"data":""} to SdkU3dCallbackMessage.OnSdkMsgCallback on a later frame.
        static void Callback(string type)
        {
            JsonData msg = new JsonData();
            msg["callbackType"] = type;
            msg["code"] = 0;
            msg["data"] = "";
            SdkCourier.Send(msg.ToJson());
        }
    }

    // The hidden behaviour that carries SDK callbacks to the game one frame later.
    sealed class SdkCourier : MonoBehaviour
    {
        static SdkCourier instance;

        internal static void Send(string json)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[SdkU3d]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<SdkCourier>();
            }
            instance.StartCoroutine(Deliver(json));
        }

        static IEnumerator Deliver(string json)
        {
            yield return null;
            GameObject receiver = GameObject.Find("SdkU3dCallbackMessage");
            if (receiver == null) Debug.LogError("SdkU3d: no SdkU3dCallbackMessage object for " + json);
            else receiver.SendMessage("OnSdkMsgCallback", json);
        }
    }
}
