/*
 * Boots the game from one GameObject that survives scene loads. Awake runs GameController.Init,
 * picks the HTTP url set and the Remote project url, adds the HTTP, Lua and iOS helper components,
 * creates a persistent SdkU3dCallbackMessage object and registers two Dispatcher listeners. Start
 * opens UILoadingModule, and Update ticks TimerHeap every frame. The InitResourseConfig event
 * initialises LuaManager, and OpenLoginPanel opens UILoginModule.
 */
using UnityEngine;
using BrivoRix.Unity3d;

/// <summary>
/// 游戏入口
/// </summary>
public class GameMain : MonoBehaviour
{
    //是否连接独立游戏服务器
    public static bool OpenDevelop;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        GameController.Init();
        HttpURL.SelectHttpUrl(false);
        GameContext.SetEnumProjectUrl(EnumProjectUrl.Remote);

        gameObject.AddComponent<HttpEventHandle>();
        gameObject.AddComponent<LuaManager>().SetEnumScript(EnumScript.FileLoad);
        gameObject.AddComponent<IOSCallTools>();

        GameObject sdkCallback = new GameObject("SdkU3dCallbackMessage");
        DontDestroyOnLoad(sdkCallback);
        sdkCallback.AddComponent<SdkU3dCallbackMessage>();

        // The handlers are static methods, so Dispatcher treats a repeat registration as a
        // duplicate and skips it.
        Dispatcher.addEventListener(EventName.InitResourseConfig, OnInitResourseConfig);
        Dispatcher.addEventListener(EventName.OpenLoginPanel, OnOpenLoginPanel);
    }

    void Start()
    {
        Singleton<UIManager>.Instance.OpenUI("UILoadingModule", true);
    }

    void Update()
    {
        // TimerHeap timers, including the heartbeat whose id is kept in Defines.CheckHeart,
        // advance through this per-frame call.
        TimerHeap.Tick();
    }

    //热更新完成，启动Lua
    private static void OnInitResourseConfig(object[] args)
    {
        LuaManager.Instance.Init();
    }

    //Lua启动失败，打开登录界面
    private static void OnOpenLoginPanel(object[] args)
    {
        Singleton<UIManager>.Instance.OpenUI("UILoginModule", true);
    }
}
