using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;

public class LuaHelper
{
	public static int _serverId;
	public static int _RoleID;

	public LuaHelper()
	{
	}

	public static uint AddTimeHeap(int time, int interval, XLua.LuaFunction luafunc)
	{
		return TimerHeap.AddTimer((uint)time, interval, () =>
		{
			if (luafunc != null)
			{
				luafunc.Call();
			}
		});
	}
	public static void DelTimer(uint Index)
	{
		TimerHeap.DelTimer(Index);
	}
	public static void DestroyGameObject(GameObject obj)
	{
		GameObject.Destroy(obj);
		obj = null;
	}
	public static GameObject InstiatantGameObject(GameObject obj)
	{
		// 复制Object，克隆模型。
		return UnityEngine.Object.Instantiate(obj) as GameObject;
	}

	public static GameObject InstiatantPrefab(string path)
	{
		if (path == string.Empty)
			return null;

		GameObject newobj = UnityEngine.Object.Instantiate(Resources.Load(path)) as GameObject;
        return newobj;
	}


    public static AudioClip ResLoadAudio(string path)
    {

        AudioClip audioClip = null;
        UnityEngine.Object obj = Resources.Load(path);
        if (obj != null)
        {
            audioClip = UnityEngine.Object.Instantiate(obj) as AudioClip;
        }

        return audioClip;

    }

    public static bool IsObjIsNull(GameObject go)
	{
		bool check = false;
		if (go)
		{
			check = true;
		}

		return check;
	}

    /// <summary>
    /// 判断动画组件是否为空
    /// </summary>
    /// <param name="anima"></param>
    /// <returns></returns>
    public static bool IsAnimaIsNull(Animator anima)
    {
        bool check = false;
        if (anima != null)
        {
            check = true;
        }

        return check;
    }

   

	/// <summary>
	/// 获取网易登录状态
	/// </summary>
	/// <returns></returns>
	public static bool GetOperatingServer()
    {
		#region Manner3
		return HttpURLStatus.GetNetEaseUrlStatus();
		#endregion

	}


	#region Manner3
	/// <summary>
	/// 独立游戏连接 服务器
	/// </summary>
	/// <returns></returns>
	public static bool GetGameServer()
    {
		#region Manner2
		return GameMain.OpenDevelop;
		#endregion
	}
	#endregion

	public static void AddEnumUIType(string uiName)
	{

	}

	/// <summary>
	/// 打开UI界面
	/// </summary>
	public static void OpenUI(string name, int isShow, params object[] _params)
	{
		if (isShow == 0)
		{
			if (_params.Length == 0)
			{
				Singleton<UIManager>.Instance.OpenUI(name, false);
			}
			else
			{
				Singleton<UIManager>.Instance.OpenUI(name, false, _params);
			}
		}
		else if (isShow == 1)
		{
			if (_params.Length == 0)
			{
				Singleton<UIManager>.Instance.OpenUI(name, true);
			}
			else
			{
				Singleton<UIManager>.Instance.OpenUI(name, true, _params);
			}
		}
	}

	/// <summary>
	/// 关闭UI界面，返回上一界面
	/// </summary>
	public static void CloseUI(string name)
	{
		Singleton<UIManager>.Instance.CloseUI(name);
	}

	/// <summary>
	/// 关闭UI界面所有队列界面，默认返回百宝箱界面
	/// </summary>
	public static void CloseUIAllAndBao(string name)
	{
		Singleton<UIManager>.Instance.CloseUIAllAndBao(name);
    }

    /// <summary>
    /// 获得UI
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool GetUI(string name)
    {
        bool check = false;
        GameObject goUI = Singleton<UIManager>.Instance.GetUIGameObject(name);
        if (goUI != null)
        {
            check = true;
        }

        return check;
    }

    public static GameObject GetUIObj(string name)
    {
        GameObject obj = Singleton<UIManager>.Instance.GetUIGameObject(name);
        return obj;
    }

	public static void SetParentTrf(Transform child, Transform parent)
    {
		if (child == null || parent == null)
			return;
		child.SetParent(parent);
	}

	/// <summary>
	/// 隐藏
	/// </summary>
	public static void HideUI(string name)
	{
		GameObject uiObj = Singleton<UIManager>.Instance.GetUIGameObject(name);
		if (uiObj != null)
		{
			LuaBaseUI luaUI = uiObj.GetComponent<LuaBaseUI>();
            if (luaUI != null)
            {
				luaUI.hide();
            }
            else
            {
				BaseUI baseUI = uiObj.GetComponent(name) as BaseUI;
				if (baseUI != null)
				{
					baseUI.hide();
				}
			}
		}
	}

	/// <summary>
	/// 层级切换
	/// </summary>
	/// <param name="go"></param>
	/// <param name="uiLayer"></param>
	public static void LayerChangeUI(GameObject go, int uiLayer)
	{
		EnumLayer mEnumLayer = (EnumLayer)uiLayer;
		Singleton<UIManager>.Instance.LayerChange(go, mEnumLayer);
	}

    public static void PoPwinShowProgram3(string message)
    {
		GameController.popwin.ShowProgram1(message, null);
	}

	public static void PoPwinShowProgram1(string message, XLua.LuaFunction function1)
    {
		GameController.popwin.ShowProgram1(message, function1.Cast<Action>());
	}

	public static void SetSizeWithCurrentAnchors(RectTransform rtrf, int axisEnum, float value)
    {
		rtrf.SetSizeWithCurrentAnchors((RectTransform.Axis)axisEnum, value);
	}

	public static void SetNativeSizeImage(Image img)
    {

		img.SetNativeSize();
    }

	public static void ChangeTextLength(Text text, string textContent)
    {
		int count = Encoding.Default.GetBytes(textContent).Length;
		char[] tempChar = textContent.ToCharArray();  //创建char数组来接收字符串的值
		string tempText = string.Empty;                        //创建个字符串来完善加工

		if (count > 40)
		{
			int currentCount = 0;                               //如果文字长度超过40个bytes，我们需要纪录总数currentCount
			int jiOfIndex = 0;                                      //记录换行的位置
			for (int i = 0; i < tempChar.Length; i++)           //开始便历，累加所有字符的bytes
			{
				if (currentCount > 40) break;                     //如果超过40个bytes，停止累加
				currentCount += Encoding.Default.GetBytes(tempChar[i].ToString()).Length;
				jiOfIndex = i + 1;
			}

			tempText = textContent.Insert(jiOfIndex - 2, "\n");
		}
		else
		{
			tempText = textContent;
		}
		text.text = tempText.Trim();
	}

	public static string GetUnitString(int ascii1, int ascii2)
	{
		string letter = string.Empty;
		if ((ascii1 < 65 || ascii1 > 90) || (ascii2 < 65 || ascii2 > 90))
			return letter;
		char a = System.Convert.ToChar(ascii1);
		string c1 = a.ToString();
		char b = System.Convert.ToChar(ascii2);
		string c2 = b.ToString();

		letter = c1 + c2;

		return letter;
	}

	/// <summary>
	/// obj正确朝向
	/// </summary>
	/// <param name="obj"></param>
	/// <param name="a1"></param>
	/// <param name="a2"></param>
	public static void SetDirect(GameObject obj, Vector3 a1, Vector3 a2)
	{
		Vector3 dir = a2 - a1;
		float angle = Vector3.Angle(Vector3.right, dir);
		if (dir.y < 0)
			angle = -angle;
		obj.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, angle + 180.0f);
	}

	/// <summary>
	/// 增加或减少最后一个字母的ASCII码
	/// </summary>
	public static string GetUnitAugment(string letter, bool isAugment = true)
    {
		char[] tempChar = letter.ToCharArray();
		string finalLetter = string.Empty;

		for(int i = 0; i < tempChar.Length; i++)
        {
			if (i == tempChar.Length - 1)
			{
				int temp = System.Convert.ToByte(tempChar[i]);
				if (isAugment)
				{
					temp = temp + 1;
				}
				else
				{
					temp = temp - 1;
				}
				
				finalLetter = finalLetter + System.Convert.ToChar(temp);
				Debug.Log(temp);
				return finalLetter;
			}

			finalLetter = finalLetter + tempChar[i];
		}

		return finalLetter;
	}

	/// <summary>
	/// 获取ChannelID
	/// </summary>
	/// <returns></returns>
	public static int GetChannelID()
    {
		return 4;
	}

	private static void PoPwinShowProgram2(string message, XLua.LuaFunction function1, XLua.LuaFunction function2)
	{
		GameController.popwin.ShowProgram2(message, function1.Cast<Action>(), function2.Cast<Action>());
	}

	public static string GetTimeBySecond(long second)
    {
		DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
		long middle = dt.Ticks;
		long last = middle + second * 10000000;
		DateTime now = new DateTime(last);
		DateTime dateTime = now.AddHours(8);
		string nowTime = dateTime.ToString("yyyy-MM-dd HH:mm");
		return nowTime;
	}

	/// <summary>
	/// 手机震动
	/// </summary>
	public static void IphoneVibrate()
    {
		Handheld.Vibrate();
	}

	/// <summary>
	/// 获取当前的平台
	/// </summary>
	/// <returns></returns>
	public static int GetPlatFormType()
    {
		int deviceType = 0;

		deviceType = 1;

		return deviceType;
	}

	public static void ApplicationOpenURL(string URL)
    {
		if (!string.IsNullOrEmpty(URL))
		{
			Debug.Log("打开URL界面");
			Application.OpenURL(URL);
		}
	}

	/// <summary>
	/// 返回Toggle名
	/// </summary>
	/// <param name="TabGroup"></param>
	/// <returns></returns>
	public static string GetToggleName(ToggleGroup TabGroup)
	{
		string toggleName = string.Empty;
		var toggles = TabGroup.ActiveToggles();
		foreach (var toggle in toggles)
		{
			if (toggle.isOn)
			{
				toggleName = toggle.name;
			}
		}
		return toggleName;
	}

	/// <summary>
	/// 纹理翻转
	/// </summary>
	/// <param name="preTexture2D"></param>
	/// <returns></returns>
	public static Texture2D rotateTexture2D(Texture2D preTexture2D)
    {
		int w = preTexture2D.width;
		int h = preTexture2D.height;

		Debug.Log("宽 width: " + w + " 高 height: " + h);
		Texture2D texture = new Texture2D(h, w);

		for (int i = 0; i < w; i++)
		{
			for (int j = 0; j < h; j++)
			{
				Color color = preTexture2D.GetPixel(i, j);
				texture.SetPixel(j, w - 1 - i, color);
			}
		}

		texture.Apply();
		Debug.Log("宽 width: " + texture.width + " 高 height: " + texture.height);
		return texture;
	}

	/// <summary>
	/// 退出登录
	/// </summary>
	public static void QuitLogin(string message)
	{
		GameController.popwin.ShowProgram2(message, () =>
		{
			Debug.Log("取消心跳定时器3：" + Defines.CheckHeart);
			Singleton<UIManager>.Instance.CloseUIAll();
            Singleton<UIManager>.Instance.OpenUI("UILoginModule", true, new object[] { "Login" });
			PlayerPrefs.SetString("playerInfo", string.Empty);

			Debug.Log("取消心跳定时器2：" + Defines.CheckHeart);
			GlobalDataScript.CloseHeartTime();
			GlobalDataScript.ClearHeartTime();
		}, null);
	}

	/// <summary>
	/// 创建一个音效控制器
	/// </summary>
	/// <returns></returns>
	public static GameObject NewSoundController()
	{
		GameObject contain = new GameObject("SoundController");
		UnityEngine.Object.DontDestroyOnLoad(contain);

		contain.transform.localPosition = Vector3.zero;
		contain.transform.localScale = Vector3.one;

		GameObject sender = new GameObject("Main_Music");
		sender.transform.SetParent(contain.transform);
		sender.transform.localPosition = Vector3.zero;
		sender.transform.localScale = Vector3.one;

		AudioSource send = sender.AddComponent<AudioSource>();
		send.pitch = 1f;
		send.loop = true;

		return contain;
	}

	public static bool isNullAudioSource(GameObject obj)
	{

		if (obj == null)
		{
			return false;
		}

		AudioSource send = obj.GetComponent<AudioSource>();
		if (send == null)
		{
			return false;
		}
		return true;
	}


	public static GameObject NewGameObject(string name)
	{
		GameObject newobj = new GameObject(name);
		return newobj;
	}

	/// <summary>
	/// 清理内存
	/// </summary>
	public static void CleanMemory()
    {
	    Resources.UnloadUnusedAssets();
		System.GC.Collect(); 
	}

    /// <summary>
    /// 打乱顺序，生成数组
    /// </summary>
    /// <param name="length"></param>
    /// <returns></returns>
    public static int[] UseDoubleArrayToNonRepeatedRandom(int length)
    {

        Guid guid = Guid.NewGuid();
        int number = guid.GetHashCode();
        System.Random random = new System.Random(number);

        int[] newArray = new int[length];
        for (int i = 0; i < length; i++)
        {
            newArray[i] = i + 1;
        }

        //新数组的下标  
        int[] subscript = new int[length];

        int UseArrayLength = length;
        for (int i = 0; i < length; i++)
        {
            //在0-UseArrayLength区间取一个随机数  
            int x = random.Next(0, UseArrayLength);
            //放到新数组的下标中  
            subscript[i] = newArray[x];
            //最后一项放到x的位置上  
            newArray[x] = newArray[UseArrayLength - 1];
            //可产生随机数的长度减1  
            UseArrayLength--;
        }

        return subscript;
    }


    /// <summary>
    /// 消息中心增加一个展开收起的动画功能
    /// </summary>
    public static void DoSize(Transform trf)
    {
        var rc = trf.GetComponent<RectTransform>();
       Vector2 ss =rc.sizeDelta;

        DOTween.To(() => ss,x => ss = x, new Vector2(42, 22),2.0f).OnUpdate(delegate { rc.sizeDelta = ss; });
    }

    public static void AddCanvasDepth(GameObject obj,int depth)
    {
        Canvas canvas = obj.GetComponent <Canvas>();
        if(canvas == null)
        {
            canvas = obj.AddComponent <Canvas>();
            canvas.overrideSorting = true;

            GraphicRaycaster graphic = obj.AddComponent <GraphicRaycaster>();
        }
        canvas.sortingOrder = depth;
    }

    /// <summary>
    /// 去除canvas以及GraphicRaycaster
    /// </summary>
    /// <param name="obj"></param>
    public static void RemoveCanvasDepth(GameObject obj)
    {
        Canvas canvas = obj.GetComponent<Canvas>();
        if(canvas != null)
        {
            GraphicRaycaster graphic = obj.GetComponent<GraphicRaycaster>();
            if(graphic != null)
            {
                UnityEngine.Object.Destroy(graphic);
                UnityEngine.Object.Destroy(canvas);
            }
        }

        obj.SetActive(false);
    }

    /// <summary>
    /// Lua更新简化
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public static float GetPowNumber(float x, float y)
    {
        return Mathf.Pow(x, y);
    }

    public static void SetWidthAndHeight(GameObject obj,float width,float height)
    {
        if (obj != null)
        {
            RectTransform rc = obj.GetComponent<RectTransform>();
            rc.sizeDelta = new Vector2(width, height);
        }
    }

    /// <summary>
    /// SDK登录
    /// </summary>
    public static void SdkU3dLogin()
    {
        if (BrivoRix.Unity3d.SdkU3d.hasFeature("FEATURE_NEED_UNITED_LOGIN"))
        {
            SingletonMono<TimeClock>.Instance.New(2, SDKFinishCallBack);
        }
        else
        {

            BrivoRix.Unity3d.SdkU3d.ntLogin();
        }
    }

    private static void SDKFinishCallBack()
    {
        BrivoRix.Unity3d.SdkU3d.ntLogin();
    }

    /// <summary>
    /// 是否可以显示登出按钮
    /// </summary>
    /// <returns></returns>
    public static bool ShowLogOutButton()
    {
        bool isShow = false;
        if (BrivoRix.Unity3d.SdkU3d.hasFeature("FEATURE_HAS_LOGOUT"))
        {
            //显示登出按钮
            isShow = true;
        }

        LogUtil.debug("是否可以显示登出按钮：" + isShow);

        return isShow;
    }

    /// <summary>
    /// 登出账号
    /// </summary>
    public static void ntLogout()
    {
        LogUtil.debug("登出");
        BrivoRix.Unity3d.SdkU3d.ntLogout();
    }

    #region ChuangJian
    /// <summary>
    ///进入服务器之前/进入游戏之前
    /// </summary>
    public static void Enter_Server()
    {
        BrivoRix.Unity3d.SdkU3d.setPropStr("USERINFO_STAGE", "USERINFO_STAGE_ENTER_SERVER");
    }

    /// <summary>
    ///创建角色之前/选完服务器之后
    /// </summary>
    public static void Create_Role()
    {
        BrivoRix.Unity3d.SdkU3d.setPropStr("USERINFO_STAGE", "USERINFO_STAGE_CREATE_ROLE");
    }

    /// <summary>
    ///离开服务器/退出游戏界面回到登录界面之前
    /// </summary>
    public static void Leave_Server()
    {
        BrivoRix.Unity3d.SdkU3d.setPropStr("USERINFO_STAGE", "USERINFO_STAGE_LEAVE_SERVER");
    }

    /// <summary>
    ///进入场景游戏之前(不同于创建角色进入游戏)
    /// </summary>
    public static void Enter_Scene()
    {
        BrivoRix.Unity3d.SdkU3d.setPropStr("USERINFO_STAGE", "USERINFO_STAGE_ENTER_SCENE");
    }

    /// <summary>
    ///退出游戏程序
    /// </summary>
    public static void EXIT_GAME()
    {
        BrivoRix.Unity3d.SdkU3d.setPropStr("USERINFO_STAGE", "USERINFO_STAGE_EXIT_GAME");
    }

    /// <summary>
    ///所有角色信息
    /// </summary>
    public static void UserInfo_All(int serverID,string serverName,string userId,string userName,int CreateRoleTime)
    {
        BrivoRix.Unity3d.SdkU3d.setPropInt("USERINFO_HOSTID", serverID);
        BrivoRix.Unity3d.SdkU3d.setPropStr("USERINFO_HOSTNAME", serverName);
        BrivoRix.Unity3d.SdkU3d.setPropStr("USERINFO_UID", userId);
        BrivoRix.Unity3d.SdkU3d.setPropStr("USERINFO_NAME", userName);
        BrivoRix.Unity3d.SdkU3d.setPropInt("USERINFO_ROLE_CTIME", CreateRoleTime);
        BrivoRix.Unity3d.SdkU3d.setPropStr("region_id", serverID.ToString());
        BrivoRix.Unity3d.SdkU3d.setPropStr("region_name", serverName);
        BrivoRix.Unity3d.SdkU3d.setPropStr("UGENDER", "女");

        BrivoRix.Unity3d.SdkU3d.ntUpLoadUserInfo();
    }
    #endregion


    #region DataRep

    /// <summary>
    /// 注册&&登录
    /// </summary>
    public static void Identification()
    {
        string ipv4 = GlobalDataScript.getIpv4();
        string ipv6 = GlobalDataScript.getIpv6();
        string device_model = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_DEVICE_MODEL");
        string os_name = BrivoRix.Unity3d.SdkU3d.getPlatform();
        string os_ver = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_OS_VER");
        string mac_addr = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_MAC_ADDR");
        string udid = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_UDID");
        string app_channel = BrivoRix.Unity3d.SdkU3d.getPropStr("APP_CHANNEL");
        string app_ver = string.Empty;
#if PLATFORM_ANDROID
        app_ver = GlobalDataScript.AndroidV;
#elif PLATFORM_IOS
        app_ver = GlobalDataScript.IOSV;
#endif
        string network = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_APP_NETWORK");
        long time = DateUtil.GetTimeStamp(true);
        string reach_login_time = time.ToString();
        string account_id = BrivoRix.Unity3d.SdkU3d.getPropStr("UIN") + "@" + BrivoRix.Unity3d.SdkU3d.getPlatform() + "." + app_channel + ".win.163.com";
        string imei = string.Empty;
        imei = BrivoRix.Unity3d.SdkU3d.getMobileIMEI();
        JsonData customData = new JsonData();
        customData["project"] = "MA85";
        customData["source"] = "netease_p1";
        customData["type"] = "Identification";
        customData["ip"] = ipv4;
        customData["ipv6"] = ipv6;
        customData["device_model"] = device_model;
        customData["os_name"] = os_name;
        customData["os_ver"] = os_ver;
        customData["mac_addr"] = mac_addr;
        customData["udid"] = udid;
        customData["app_channel"] = app_channel;
        customData["app_ver"] = app_ver;
        customData["network"] = network;
        customData["reach_login_time"] = reach_login_time;
        customData["account_id"] = account_id;
        customData["imei"] = imei;

        string identificationData = customData.ToJson();

        //注册登录
        BrivoRix.Unity3d.SdkU3d.DRPF(identificationData);
    }

    /// <summary>
    /// 创建角色
    /// </summary>
    public static void CreateRole(string _CreateTime,int serverId,int RoleID,string RoleName)
    {
        Create_Role();

        string ipv4 = GlobalDataScript.getIpv4();
        string ipv6 = GlobalDataScript.getIpv6();
        string device_model = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_DEVICE_MODEL");
        string os_name = BrivoRix.Unity3d.SdkU3d.getPlatform();
        string os_ver = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_OS_VER");
        string mac_addr = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_MAC_ADDR");
        string udid = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_UDID");
        int nation = 86;
        string app_channel = BrivoRix.Unity3d.SdkU3d.getPropStr("APP_CHANNEL");
        string app_ver = string.Empty;
#if PLATFORM_ANDROID
        app_ver = GlobalDataScript.AndroidV;
#elif PLATFORM_IOS
        app_ver = GlobalDataScript.IOSV;
#endif
        string account_id = BrivoRix.Unity3d.SdkU3d.getPropStr("UIN") + "@" + BrivoRix.Unity3d.SdkU3d.getPlatform() + "." + app_channel + ".win.163.com";
        string old_accountid = BrivoRix.Unity3d.SdkU3d.getPropStr("UIN") + "@" + BrivoRix.Unity3d.SdkU3d.getPlatform() + "." + app_channel + ".win.163.com";
        string role_id = RoleID + "@" + BrivoRix.Unity3d.SdkU3d.getPlatform() + "." + app_channel + ".win.163.com";
        string role_name = RoleName;
        string imei = string.Empty;
        imei = BrivoRix.Unity3d.SdkU3d.getMobileIMEI();

        JsonData customData = new JsonData();
        customData["project"] = "MA85";
        customData["source"] = "netease_p1";
        customData["type"] = "CreateRole";
        customData["ip"] = ipv4;
        customData["ipv6"] = ipv6;
        customData["device_model"] = device_model;
        customData["os_name"] = os_name;
        customData["os_ver"] = os_ver;
        customData["mac_addr"] = mac_addr;
        customData["udid"] = udid;
        customData["nation"] = nation;
        customData["app_channel"] = app_channel;
        customData["app_ver"] = app_ver;
        customData["server"] = serverId;
        customData["account_id"] = account_id;
        customData["old_accountid"] = old_accountid;
        customData["role_id"] = role_id;
        customData["role_name"] = role_name;
        customData["create_time"] = _CreateTime;
        customData["imei"] = imei;

        string createRoleData = customData.ToJson();

        BrivoRix.Unity3d.SdkU3d.DRPF(createRoleData);
    }


    public static string login_time = string.Empty;
    public static string CreateTime = string.Empty;
    public static string _RoleName = string.Empty;
    public static string _last_logout_time = string.Empty;




    /// <summary>
    /// 登录角色
    /// </summary>
    public static void LoginRole(string _CreateTime,int serverId,int RoleID,string RoleName,string last_logout_time)
    {
        CreateTime = _CreateTime;
        _serverId = serverId;
        _RoleID = RoleID;
        _RoleName = RoleName;
        _last_logout_time = last_logout_time;

        string ipv4 = GlobalDataScript.getIpv4();
        string ipv6 = GlobalDataScript.getIpv6();
        string device_model = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_DEVICE_MODEL");
        string device_height = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_DEVICE_HEIGHT");
        string device_width = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_DEVICE_WIDTH");
        string os_name = BrivoRix.Unity3d.SdkU3d.getPlatform();
        string os_ver = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_OS_VER");
        string mac_addr = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_MAC_ADDR");
        string udid = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_UDID");
        int nation = 86;
        string isp = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_APP_ISP");
        string network = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_APP_NETWORK");
        string app_channel = BrivoRix.Unity3d.SdkU3d.getPropStr("APP_CHANNEL");
        string app_ver = string.Empty;
#if PLATFORM_ANDROID
        app_ver = GlobalDataScript.AndroidV;
#elif PLATFORM_IOS
        app_ver = GlobalDataScript.IOSV;
#endif
        string account_id = BrivoRix.Unity3d.SdkU3d.getPropStr("UIN") + "@" + BrivoRix.Unity3d.SdkU3d.getPlatform() + "." + app_channel + ".win.163.com";
        string old_accountid = BrivoRix.Unity3d.SdkU3d.getPropStr("UIN") + "@" + BrivoRix.Unity3d.SdkU3d.getPlatform() + "." + app_channel + ".win.163.com";
        string role_id = RoleID + "@" + BrivoRix.Unity3d.SdkU3d.getPlatform() + "." + app_channel + ".win.163.com";
        string role_name = RoleName;
        string create_time = _CreateTime;
        long time = DateUtil.GetTimeStamp(true);
        login_time = time.ToString();
        string imei = string.Empty;
        imei = BrivoRix.Unity3d.SdkU3d.getMobileIMEI();

        JsonData customData = new JsonData();
        customData["project"] = "MA85";
        customData["source"] = "netease_p1";
        customData["type"] = "LoginRole";
        customData["ip"] = ipv4;
        customData["ipv6"] = ipv6;
        customData["device_model"] = device_model;
        customData["device_height"] = device_height;
        customData["device_width"] = device_width;
        customData["os_name"] = os_name;
        customData["os_ver"] = os_ver;
        customData["mac_addr"] = mac_addr;
        customData["udid"] = udid;
        customData["nation"] = nation;
        customData["isp"] = isp;
        customData["network"] = network;
        customData["app_channel"] = app_channel;
        customData["app_ver"] = app_ver;
        customData["server"] = serverId;
        customData["account_id"] = account_id;
        customData["old_accountid"] = old_accountid;
        customData["role_id"] = role_id;
        customData["role_name"] = role_name;
        customData["create_time"] = _CreateTime;
        customData["login_time"] = login_time;
        customData["last_logout_time"] = last_logout_time;
        customData["imei"] = imei;
        customData["vip_level"] = 0;
        customData["role_level"] = 1;

        string loginRolelData = customData.ToJson();

        BrivoRix.Unity3d.SdkU3d.DRPF(loginRolelData);
    }

    /// <summary>
    /// 退出角色，用户选择路线后（新手引导后）
    /// </summary>
    public static void LogoutRole()
    {
        string ipv4 = GlobalDataScript.getIpv4();
        string ipv6 = GlobalDataScript.getIpv6();
        string device_model = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_DEVICE_MODEL");
        string device_height = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_DEVICE_HEIGHT");
        string device_width = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_DEVICE_WIDTH");
        string os_name = BrivoRix.Unity3d.SdkU3d.getPlatform();
        string os_ver = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_OS_VER");
        string mac_addr = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_MAC_ADDR");
        string udid = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_UDID");
        int nation = 86;
        string isp = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_APP_ISP");
        string network = BrivoRix.Unity3d.SdkU3d.getPropStr("SDC_LOG_APP_NETWORK");
        string app_channel = BrivoRix.Unity3d.SdkU3d.getPropStr("APP_CHANNEL");
        string app_ver = string.Empty;
#if PLATFORM_ANDROID
        app_ver = GlobalDataScript.AndroidV;
#elif PLATFORM_IOS
        app_ver = GlobalDataScript.IOSV;
#endif
        string account_id = BrivoRix.Unity3d.SdkU3d.getPropStr("UIN") + "@" + BrivoRix.Unity3d.SdkU3d.getPlatform() + "." + app_channel + ".win.163.com";
        string old_accountid = BrivoRix.Unity3d.SdkU3d.getPropStr("UIN") + "@" + BrivoRix.Unity3d.SdkU3d.getPlatform() + "." + app_channel + ".win.163.com";
        string role_id = _RoleID + "@" + BrivoRix.Unity3d.SdkU3d.getPlatform() + "." + app_channel + ".win.163.com";
        string money_sum = GlobalDataScript.money_sum.ToString();
        string imei = string.Empty;
        imei = BrivoRix.Unity3d.SdkU3d.getMobileIMEI();
        JsonData customData = new JsonData();
        customData["project"] = "MA85";
        customData["source"] = "netease_p1";
        customData["type"] = "LogoutRole";
        customData["ip"] = ipv4;
        customData["ipv6"] = ipv6;
        customData["device_model"] = device_model;
        customData["device_height"] = device_height;
        customData["device_width"] = device_width;
        customData["os_name"] = os_name;
        customData["os_ver"] = os_ver;
        customData["mac_addr"] = mac_addr;
        customData["udid"] = udid;
        customData["isp"] = isp;
        customData["network"] = network;
        customData["app_channel"] = app_channel;
        customData["app_ver"] = app_ver;
        customData["server"] = _serverId;
        customData["account_id"] = account_id;
        customData["old_accountid"] = old_accountid;
        customData["role_id"] = role_id;
        customData["create_time"] = CreateTime;
        customData["role_name"] = _RoleName;
        customData["logout_time"] = DateUtil.GetTimeStamp(true).ToString();
        customData["money_sum"] = money_sum;
        customData["imei"] = imei;

        string logoutRoleData = customData.ToJson();

        BrivoRix.Unity3d.SdkU3d.DRPF(logoutRoleData);
    }
    #endregion


    /// <summary>
    /// 弹出框
    /// </summary>
    /// <returns></returns>
    public static bool isFirstEnterPlayerManager()
    {
        bool isFirst = true;
        if (!PlayerPrefs.HasKey("第一次进用户中心"))
        {
            isFirst = false;
        }

        return isFirst;
    }
    /// <summary>
    /// 进入用户中心
    /// </summary>
    public static void EnterPlayerManager()
    {
        PlayerPrefs.SetInt("第一次进用户中心", 20);
    }

    /// <summary>
    /// 清除进入用户中心的记录
    /// </summary>
    public static void ClearPlayerManager()
    {
        PlayerPrefs.DeleteKey("第一次进用户中心");
    }

    /// <summary>
    /// 打开用户中心
    /// </summary>
    public static void ntOpenManager()
    {
        BrivoRix.Unity3d.SdkU3d.ntOpenManager();
        EnterPlayerManager();
    }

    /// <summary>
    /// 获取一个图片的Sprite宽度
    /// </summary>
    /// <param name="img"></param>
    /// <returns></returns>
    public static int GetSpriteBoundsSizeX(Image img)
    {
        Rect r = img.sprite.rect;
        Vector2 s = r.size;
        return (int)s.x;
    }

    public static void DestroyMatchGirlAnimator(Animator anim)
    {
        UnityEngine.Object.Destroy(anim);
    }

    public static string GetNowDataTimeText()
    {
        DateTime NowTime = System.DateTime.Now;
        return NowTime.ToString("yyyyMMdd");
    }
}
