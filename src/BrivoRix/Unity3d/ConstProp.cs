/*
 * Defines compile-time constants for the SDK layer. Most are string keys that name configuration,
 * login, user-info, feature-flag, sharing, payment and callback entries; the rest are integer,
 * float or short string codes for the values some of those keys take. No member holds state or
 * runs code, and every member is a public const, so readers depend only on the literal values. A
 * key and its value set usually sit together, as with SCR_ORIENTATION and the E_SO_ codes, or
 * SPLASH_TYPE and its PNG and MEDIA codes. Each literal is copied into the calling code when that
 * code is compiled.
 */
namespace BrivoRix.Unity3d
{
    /// <summary>
    /// Every member is const, so the class is used through its type name, as in ConstProp.SESSION;
    /// an instance would carry nothing. C# copies const values into each assembly that uses them,
    /// so a changed literal reaches another assembly only after that assembly is rebuilt. Renaming
    /// an identifier leaves stored data untouched, but editing a string value changes the key
    /// itself. Two keys with the same text could not be told apart by any lookup on that text.
    /// </summary>
    public class ConstProp
    {
        // -----------------------------------------------------------------------
        // 常量
        // -----------------------------------------------------------------------

        // 渠道等sdk常量（可选）
        public const string SDK_NAME = "SDK_NAME";

        /// <summary>
        /// CPID is a key, not an id: its value is the literal text "CPID", and the real identifier
        /// is whatever gets stored under it. CPCODE and CP_KEY further down are separate keys with
        /// their own text.
        /// </summary>
        public const string CPID = "CPID";
        /// <summary>
        /// Lookups must go through this constant or copy its text exactly, because an ordinal
        /// string match accepts no variant spelling of the key.
        /// </summary>
        public const string MERUHANT_ID = "MERUHANT_ID";
        /// <summary>
        /// Only the key text is fixed here; nothing in this class checks or changes the case of the
        /// value stored under it.
        /// </summary>
        public const string APP_URL_SCHEME = "APP_URL_SCHEME"; //明确是小写

        /**
         * 游戏/app名字
         */
        public const string APP_NAME = "APP_NAME";

        /**
         * 游戏/app版本号
         */
        public const string APP_VERSION = "APP_VERSION";

        /**
         * 游戏/app编译版本号
         */
        public const string APP_LOCATION = "APP_LOCATION";

        /**
         * 游戏派的AppID
         */
        public const string APPID = "APPID";

        /**
         * 游戏派的APIKEY
         */
        public const string APP_KEY = "APP_KEY";

        /**
         * 游戏派的APPSECRET
         */
        public const string APP_SECRET = "APP_SECRET";

        /**
         * 游戏服的Code。用于游戏派的校验服务器合法性
         */
        public const string SERVER_ID = "SERVER_ID"; // serverId   服务器ID

        // (!)下面是常用渠道常量

        /**
         * 锁定屏幕方向
         */
        public const string SCR_ORIENTATION = "SCR_ORIENTATION";

        /**
         * 竖屏
         */
        public const int E_SO_PORTRAIT = 1;

        /**
         * 横屏
         */
        public const int E_SO_LANDSCAPE = 2;

        /**
         * 反横屏
         */
        public const int E_SO_LANDSCAPE_REVERSE = 3;

        /**
         * 自动调整
         */
        public const int E_SO_AUTO = 4;

        /**
         * 横屏模式，会根据方向变化自动调整
         */
        public const int E_SO_LANDSCAPE_SENSOR = 5;

        /**
         * 竖屏模式，会根据方向变化自动调整
         */
        public const int E_SO_PORTRAIT_SENSOR = 6;

        /**
         * 支付回调URL
         */
        public const string PAY_CB_URL = "PAY_CB_URL";

        /**
         * 支付回调URL (DEBUG)
         */
        public const string PAY_CB_URL_DEBUG = "PAY_CB_URL_DEBUG";

        // NT本地开关如storeType
        public const string SDK_UPDATE_CHECK_STRICT = "SDK_UPDATE_CHECK_STRICT";

        // -- GLOBAL_PROPERTIES 值定义

        /** 从外部(manifest 或 native api)设定渠道 */
        public const string APP_CHANNEL = "APP_CHANNEL";

        /** 取值(1, 0), 标识是否已登录 */
        public const string LOGIN_STAT = "LOGIN_STAT";
        /// <summary>
        /// No value set is declared next to LOGIN_TYPE. The AUTH_ integer codes and the
        /// NT_AUTH_NAME_ strings further down are separate groups, and this class does not link
        /// either of them to this key.
        /// </summary>
        public const string LOGIN_TYPE = "LOGIN_TYPE";

        /// <summary>
        /// The three login states are the consecutive ints 0, 1 and 2. A test only for
        /// E_LS_LOGIN_OK treats both 0 and 2 as not logged in, while a test for non-zero treats 2
        /// as logged in, so comparisons should name the exact state they mean.
        /// </summary>
        public const int E_LS_NOT_LOGIN = 0;   // 未登录（如假登）
        public const int E_LS_LOGIN_OK = 1;  // 已登录
        public const int E_LS_NEED_GS_CONFIRM = 2; // 登录失效（需游戏帐号确认）

        /// <summary>
        /// 未经验证的假的客户端动态session
        /// </summary>
        public const string S_NOT_LOGIN_SESSION = "not_login";

        /** 无有效的deviceId可用 */
        public const string INVALID_DEVICE_ID = "unknown_device";

        /**
         * 最大定价，8位含小数2位
         */
        public const float C_MAX_PRICE = 10000f;

        /**
         * 当前UID 最新session机制, session取代UID
         *
         * @see #FULL_UIN
         */
        public const string INVALID_UID = "";

        /// <summary>
        /// PSEUDO_UID is "0", not empty, so it differs from INVALID_UID (""). For example,
        /// string.IsNullOrEmpty("0") returns false, so a check written only against INVALID_UID
        /// lets this placeholder through as a real-looking id. Where either value can appear, test
        /// for both.
        /// </summary>
        public const string PSEUDO_UID = "0"; // 用于延迟登录模式的临时假UID

        /// <summary>
        /// The identifier is UID but the key text is "UIN", so a lookup built from the literal
        /// "UID" will not find entries stored through this constant. FULL_UID below follows the
        /// same pattern with "FULL_UIN".
        /// </summary>
        public const string UID = "UIN";  // 历史遗留的UID (对找回密码无效)

        /// <summary>
        /// The key text "FULL_UIN" is distinct from "UIN", so the two ids are stored and read under
        /// different keys and never overwrite each other.
        /// </summary>
        public const string FULL_UID = "FULL_UIN"; // 用于找回密码等依赖他人uid的业务(原UIN被并用为"游戏内" & "SDK")

        /// <summary>
        /// INVALID_DEVICE_ID above is the value defined for when no usable device id exists.
        /// Readers of this key should compare against that constant rather than only checking for
        /// empty text.
        /// </summary>
        public const string DEVICE_ID = "DEVICE_ID";

        /** 用户昵称 (游戏派sdk 3.0 加入) */
        public const string USR_NAME = "USR_NAME";

        /** 新的登录session */
        public const string SESSION = "SESSION";

        /** (游戏内定义的)玩家或角色UID */
        public const string GAME_UID = "GAME_UID";

        /** (游戏内定义的)玩家或角色昵称 */
        public const string GAME_NAME = "GAME_NAME";

        // 游戏SDK配置参数

        /* * 最可能入口参数 */
        /** NT内部使用是否登出的调用 */
        public const string MODE_HAS_LOGOUT = "FEATURE_HAS_LOGOUT";

        /** NT内部使用是否调出侧边栏的调用 */
        public const string MODE_HAS_MANAGER = "FEATURE_HAS_MANAGER";

        /** NT内部使用是否调出暂停界面的调用 */
        public const string MODE_HAS_PAUSE_VIEW = "FEATURE_HAS_PAUSE_VIEW";

        /** 统一登录界面的调用 */
        public const string MODE_NEED_UNITED_LOGIN = "FEATURE_NEED_UNITED_LOGIN";

        /** 是否有自定义退出界面 */
        public const string MODE_EXIT_VIEW = "FEATURE_EXIT_VIEW";

        /** 是否有游客登录模式 */
        public const string MODE_HAS_GUEST = "MODE_HAS_GUEST";

        /** 是否使用游戏内支付方式 */
        public const string MODE_USE_IAP = "MODE_USE_IAP";

        /** 是否实名验证模式 */
        public const string MODE_REAL_NAME = "FEATURE_REAL_NAME";

        /** 是否分享功能模式 */
        public const string MODE_HAS_SHARE = "FEATURE_HAS_SHARE";

        /** 是否FAQ模式 */
        public const string MODE_HAS_FAQS = "FEATURE_HAS_FAQS";

        /** 是否反馈模式 */
        public const string MODE_HAS_FEEDBACK = "FEATURE_HAS_FEEDBACK";

        /** 是否Helpshift反馈模式 */
        public const string MODE_HAS_HELPSHIFT = "FEATURE_HAS_HELPSHIFT";

        /** 是否VIEW模式 */
        public const string MODE_HAS_SHOWVIEW = "FEATURE_HAS_SHOWVIEW";

        /** 是否切换账户模式 */
        public const string MODE_HAS_SWITCH_ACCOUNT = "FEATURE_HAS_SWITCH_ACCOUNT";

        /** 是否游客转正式功能 */
        public const string MODE_HAS_GUEST_BIND = "FEATURE_HAS_GUEST_BIND";

        /** 是否排行榜模式 */
        public const string MODE_HAS_RANK = "FEATURE_HAS_RANK";

        /** 是否商品信息查询模式 */
        public const string MODE_HAS_QUERYSKUDETAILS = "FEATURE_HAS_QUERYSKUDETAILS";

        /** 是否对话模式 */
        public const string MODE_HAS_CONVERSATION = "FEATURE_HAS_CONVERSATION";

        /** 是否获取个人好友接口 */
        public const string MODE_HAS_FRIEND = "FEATURE_HAS_FRIEND";

        /** 是否通话记录接口 FEATURE_HAS_CCRECORD */
        public const string MODE_HAS_CC_RECORD = "FEATURE_HAS_CCRECORD";

        /** 是否账户验证接口 */
        public const string MODE_HAS_VERIFYMOBILE = "FEATURE_HAS_VERIFYMOBILE";

        /** 是否游戏公告接口 */
        public const string MODE_HAS_ANNOUNCEMENT = "FEATURE_HAS_ANNOUNCEMENT";

        /// <summary>
        /// Like most MODE_ identifiers, this key's text begins with FEATURE_ rather than MODE_.
        /// Only MODE_HAS_GUEST and MODE_USE_IAP keep the MODE_ prefix in their values, so searching
        /// stored keys by the identifier prefix misses all the others.
        /// </summary>
        public const string MODE_HAS_ACHIEVEMENT = "FEATURE_HAS_ACHIEVEMENT"; // 成就系统

        /// <summary>
        /// This is only a key; the on or off value stored under it is not defined in this class, so
        /// reader and writer must agree on its form.
        /// </summary>
        public const string MODE_HAS_NEARBY = "FEATURE_HAS_NEARBY"; //附近的人

        public const string MODE_NO_LOGIN = "FEATURE_NO_LOGIN";

        /** 是否开启Swrve模式 */
        public const string MODE_HAS_SWRVE = "FEATURE_HAS_SWRVE";

        /** 是否有更多游戏模式 */
        public const string MODE_HAS_MOREGAME_BTN = "FEATURE_HAS_MOREGAME_BTN";

        /// <summary>
        /// NEED_PLAY_GAME_SERVICE further down is a separate key with different text. The two are
        /// not aliases, so setting one does not set the other.
        /// </summary>
        public const string MODE_HAS_GOOGLEGAMESERVICE = "FEATURE_HAS_GOOGLEGAMESERVICE";// 是否使用谷歌游戏服务帐号

        /// <summary>
        /// This is a feature key, while UNISDK_QUERYORDER_URL elsewhere in the class names the
        /// address entry. The two are independent, and neither implies the other is present.
        /// </summary>
        public const string MODE_HAS_QUERYORDER = "FEATURE_HAS_QUERYORDER"; //是否查询订单状态
        /** 引擎定义 */
        // 引擎工作模式
        public const string GAME_ENGINE = "GAME_ENGINE";

        /** COCOS 2d-x引擎 */
        public const int ENGINE_COCOS = 0;

        /** UNITY3d引擎 */
        public const int ENGINE_UNITY3D = 1;

        /** NEOX引擎 */
        public const int ENGINE_NEOX = 2;

        /** 虚幻4引擎 */
        public const int ENGINE_UNREAL = 3;


        // 开关 (增加一个功能就要增加一个定义。开关集中放这里好处理)
        public const string ENABLE_EXLOGIN_GUEST = "ENABLE_EXLOGIN_GUEST";
        /// <summary>
        /// The ENABLE_ keys are switch names only. This class gives them no value codes, so the
        /// code that reads each switch decides how an "on" value is written.
        /// </summary>
        public const string ENABLE_EXLOGIN_WEIBO = "ENABLE_EXLOGIN_WEIBO"; // 暂作为load开关，暂未在代码内实际运用
        /// <summary>
        /// The two UNISDK guest switches have their own text, separate from ENABLE_EXLOGIN_GUEST
        /// above, so setting any one of the three leaves the others unset.
        /// </summary>
        public const string ENABLE_UNISDK_GUEST_DISCONNECT = "ENABLE_UNISDK_GUEST_DISCONNECT";
        public const string ENABLE_UNISDK_GUEST_UI = "ENABLE_UNISDK_GUEST_UI";
        public const string ENABLE_EXLOGIN_GOOGLEPLUS = "ENABLE_EXLOGIN_GOOGLEPLUS"; // 暂作为load开关，暂未在代码内实际运用
        public const string ENABLE_EXLOGIN_MOBILE = "ENABLE_EXLOGIN_MOBILE"; // 暂作为load开关，暂未在代码内实际运用

        public const string ENABLE_TV = "ENABLE_TV";

        // ------------------内建常量定义-----------------------

        /** 游戏开发者提交的游戏数据字段 :用户Id */
        public const string USERINFO_UID = "USERINFO_UID";

        /** 游戏开发者提交的游戏数据字段  : 角色ID*/
        public const string USERINFO_AID = "USERINFO_AID";

        /** 游戏开发者提交的游戏数据字段  : 角色名 */
        public const string USERINFO_NAME = "USERINFO_NAME";

        /** 游戏开发者提交的游戏数据字段  : 角色等级 */
        public const string USERINFO_GRADE = "USERINFO_GRADE";

        /** 游戏开发者提交的游戏数据字段  : 服务器ID */
        public const string USERINFO_HOSTID = "USERINFO_HOSTID";

        /** 游戏开发者提交的游戏数据字段 : 服务器名 */
        public const string USERINFO_HOSTNAME = "USERINFO_HOSTNAME";

        /** 游戏开发者提交的游戏数据字段  : 职业ID*/
        public const string USERINFO_ROLE_TYPE_ID = "USERINFO_ROLE_TYPE_ID";

        /** 游戏开发者提交的游戏数据字段  : 职业名称*/
        public const string USERINFO_ROLE_TYPE_NAME = "USERINFO_ROLE_TYPE_NAME";

        /** 游戏开发者提交的游戏数据字段  : 门派ID*/
        public const string USERINFO_MENPAI_ID = "USERINFO_MENPAI_ID";

        /** 游戏开发者提交的游戏数据字段  : 门派名字*/
        public const string USERINFO_MENPAI_NAME = "USERINFO_MENPAI_NAME";

        /** 游戏开发者提交的游戏数据字段  : 角色职业等级*/
        public const string USERINFO_CAPABILITY = "USERINFO_CAPABILITY";

        /** 游戏开发者提交的游戏数据字段  : 大区ID*/
        public const string USERINFO_REGION_ID = "region_id";

        /** 游戏开发者提交的游戏数据字段  : 大区名字*/
        public const string USERINFO_REGION_NAME = "region_name";

        /** 游戏开发者提交的游戏数据字段  : 游戏币余额*/
        public const string USERINFO_BALANCE = "USERINFO_BALANCE";

        /** 游戏开发者提交的游戏数据字段  : VIP等级*/
        public const string USERINFO_VIP = "USERINFO_VIP";

        /** 游戏开发者提交的游戏数据字段  : 家族／帮派／公会*/
        public const string USERINFO_ORG = "USERINFO_ORG";

        /** 游戏开发者提交的游戏数据字段  : 家族／帮派／公会ID*/
        public const string USERINFO_GANG_ID = "USERINFO_GANG_ID";

        /** 游戏开发者提交的游戏数据字段  : 当前用户的数据类型 登录或者退出游戏的用户数据*/
        public const string USERINFO_DATATYPE = "USERINFO_DATATYPE";

        /** 游戏开发者提交的游戏数据字段  : 角色创建时间*/
        public const string USERINFO_ROLE_CTIME = "USERINFO_ROLE_CTIME";

        /** 游戏开发者提交的游戏数据字段  : 游戏场景名称*/
        public const string USERINFO_STAGE = "USERINFO_STAGE";

        /** 游戏开发者提交的游戏数据字段  : 角色创建*/
        public const string USERINFO_STAGE_CREATE_ROLE = "USERINFO_STAGE_CREATE_ROLE";

        /** 游戏开发者提交的游戏数据字段  : 游戏充值*/
        public const string USERINFO_STAGE_PAY = "USERINFO_STAGE_PAY";

        /** 游戏开发者提交的游戏数据字段  : 进入服务器*/
        public const string USERINFO_STAGE_ENTER_SERVER = "USERINFO_STAGE_ENTER_SERVER";

        /** 游戏开发者提交的游戏数据字段  : 角色升级*/
        public const string USERINFO_STAGE_LEVEL_UP = "USERINFO_STAGE_LEVEL_UP";

        /** 游戏开发者提交的游戏数据字段  : 离开服务器*/
        public const string USERINFO_STAGE_LEAVE_SERVER = "USERINFO_STAGE_LEAVE_SERVER";

        /** 游戏开发者提交的游戏数据字段  :充值成功*/
        public const string USERINFO_STAGE_PAY_SUCESS = "USERINFO_STAGE_PAY_SUCESS";

        /** 游戏开发者提交的游戏数据字段  :角色经验*/
        public const string USERINFO_EXP = "USERINFO_EXP";

        /** 游戏开发者提交的游戏数据字段  :角色升级时间*/
        public const string USERINFO_ROLE_LEVELMTIME = "USERINFO_ROLE_LEVELMTIME";


        /** 游戏开发者提交的游戏数据字段  :是否有防沉迷*/
        public const string IS_ANTI_ADDICTION = "IS_ANTI_ADDICTION";

        /** 游戏开发者提交的游戏论坛字段  :游戏论坛*/
        public const string FORUM_URL = "FORUM_URL";

        /** 游戏开发者提交的游戏论坛字段  :游戏论坛Title */
        public const string FORUM_TITLE = "FORUM_TITLE";

        /** 游戏开发者提交的游戏游客转正式时原始账号uid字段  :游客转正式UID*/
        public const string ORIGIN_GUEST_UID = "ORIGIN_GUEST_UID";

        /// <summary>
        /// These three keys are lowercase ("currency", "rate", "app_data"), unlike most keys in
        /// this class, and so are USERINFO_REGION_ID and USERINFO_REGION_NAME above. An ordinal
        /// comparison with an upper-case form such as "CURRENCY" will not match.
        /// </summary>
        public const string CURRENCY = "currency";  // 货币
        /// <summary>
        /// RATE ("rate") and EXCHANGE_RATE further down are different keys, so a value stored under
        /// one is not visible under the other.
        /// </summary>
        public const string RATE = "rate";       // 费率
        public const string APP_DATA = "app_data";   // app支持的额外值


        /** 是否有闪屏 */
        public const string SPLASH_COLOR = "SPLASH_COLOR";

        /** 不包含闪屏 */
        public const int NOT_HAS_SPLASH = 0;

        /** 包含闪屏 */
        public const int HAS_SPLASH = 1;

        /** 闪屏文件路径 */
        public const string SPLASH = "SPLASH";

        /** 闪屏文件路径(分辨率不一致时) */
        public const string SPLASH_SECOND = "SPLASH_SECOND";

        /** 闪屏文件路径(分辨率不一致时)时间*/
        public const string SPLASH_SECOND_MAXTIME = "SPLASH_SECOND_MAXTIME";

        /** 闪屏时间*/
        public const string SPLASH_TIME = "SPLASH_TIME";

        /** 闪屏类型*/
        public const string SPLASH_TYPE = "SPLASH_TYPE";

        /** 图片类型*/
        public const int SPLASH_TYPE_PNG = 1;

        /** 视频类型*/
        public const int SPLASH_TYPE_MEDIA = 2;

        /** 间锋统计日志游戏JF_ID*/
        public const string JF_GAMEID = "JF_GAMEID";

        /* 间锋统计日志开启日志URL*/
        public const string JF_OPEN_LOG_URL = "JF_OPEN_LOG_URL";

        /* 间锋统计日志支付日志URL*/
        public const string JF_PAY_LOG_URL = "JF_PAY_LOG_URL";

        /*间锋统计日志KEY*/
        public const string JF_LOG_KEY = "JF_LOG_KEY";

        /** sauth json*/
        public const string SAUTH_JSON = "SAUTH_JSON";

        /** unisdk login 参数*/
        public const string UNISDK_JF_GAS3 = "UNISDK_JF_GAS3";
        /**unisdk createorder 地址*/
        public const string UNISDK_CREATEORDER_URL = "UNISDK_CREATEORDER_URL";
        /**unisdk queryorder 地址*/
        public const string UNISDK_QUERYORDER_URL = "UNISDK_QUERYORDER_URL";
        /** login 标识*/
        public const string SAUTH_STR = "SAUTH_STR";

        /** 悬浮菜单的位置*/
        public const string FLOAT_BTN_POS = "FLOAT_BTN_POS";

        /** 顶部左方*/
        public const int FLOAT_BTN_POS_LEFT_TOP = 1;

        /** 中间左方*/
        public const int FLOAT_BTN_POS_LEFT_CENTER = 2;

        /** 底部左方*/
        public const int FLOAT_BTN_POS_LEFT_BOTTOM = 3;

        /** 顶部右方*/
        public const int FLOAT_BTN_POS_RIGHT_TOP = 4;

        /** 中间右方*/
        public const int FLOAT_BTN_POS_RIGHT_CENTER = 5;

        /** 底部右方*/
        public const int FLOAT_BTN_POS_RIGHT_BOTTOM = 6;

        /** 顶部中央*/
        public const int FLOAT_BTN_POS_CENTER_TOP = 7;

        /** 底部中央*/
        public const int FLOAT_BTN_POS_CENTER_BOTTOM = 8;

        /** 进入游戏排行榜， 获取玩家个数 **/
        public const string QUERY_RANK_LIMIT = "QUERY_RANK_LIMIT";


        //------------------ 游戏内部配置字段 --Start---------------
        /** 游戏内支付类型：短代or在线支付 */
        public const string PAYTYPE = "PAYTYPE";
        /** 游戏内支付Code */
        public const string PAYCODE = "PAYCODE";
        /** 游戏内联运ID */
        public const string LIANYUN = "LIANYUN";


        /** 游戏是否接支付回调 is or not*/
        public const string HAS_PAY_CB = "HAS_PAY_CB";
        /** 游戏单CB否 */
        public const string SINGLE_CB = "SINGLE_CB";

        /** 换账号登录方式 */
        public const string GAME_INNER_SWITCH_USER = "GAME_INNER_SWITCH_USER";
        /** 表明自己的CPID网游派的一个标记号 */
        public const string CPCODE = "CPCODE";

        /** 表明是否创角 */
        public const string CREATE_ROLE = "CREATE_ROLE";

        //------------------ 游戏内部配置字段 --End---------------

        /******** 登陆方式 *******/
        /** 未登录 */
        public const int AUTH_UNLOGIN = 0;
        /** 通行证登陆 */
        public const int AUTH_NATIVE = 1;
        /** 游客登陆 */
        public const int AUTH_GUEST = 2;
        /** 微博登陆 */
        public const int AUTH_WEIBO = 3;
        /** FACEBOOK登陆 */
        public const int AUTH_FACEBOOK = 4;
        /** GOOGLE+登陆 */
        public const int AUTH_GOOGLE = 5;
        /** 手机号登陆 */
        public const int AUTH_MOBILE = 6;
        /** QQ登陆 */
        public const int AUTH_QQ = 7;
        /** 微信登陆 */
        public const int AUTH_WEIXIN = 8;

        /** 多酷登陆 */
        public const int AUTH_DUOKU = 9;

        /** 91登陆 */
        public const int AUTH_91 = 10;

        /** beetalk登陆 */
        public const int AUTH_BEETALK = 11;

        /** KAKAO登陆 */
        public const int AUTH_KAKAO = 13;

        /** TWITTER登陆 */
        public const int AUTH_TWITTER = 14;

        /*******SDK回调类型*********/
        public const string CALLBACKTYPE_OnFinishInit = "OnFinishInit";
        /// <summary>
        /// Each callback type value copies the identifier's suffix, so CALLBACKTYPE_OnLoginDone
        /// carries "OnLoginDone". The text that arrives in a callback can therefore be matched
        /// directly against these constants.
        /// </summary>
        public const string CALLBACKTYPE_OnLoginDone = "OnLoginDone";
        /// <summary>
        /// Unlike its neighbours, this value starts with a lowercase "o" ("onLogoutDone"). C#
        /// string equality is case-sensitive by default, so a match against "OnLogoutDone" fails;
        /// compare through this constant.
        /// </summary>
        public const string CALLBACKTYPE_OnLogoutDone = "onLogoutDone";
        public const string CALLBACKTYPE_OnLeaveSdk = "OnLeaveSdk";
        public const string CALLBACKTYPE_OnOrderCheck = "OnOrderCheck";
        public const string CALLBACKTYPE_OnContinue = "OnContinue";
        /// <summary>
        /// OnExitView and OnExitViewFailed share a prefix. A StartsWith("OnExitView") test would
        /// catch both, so exact equality is needed to tell success from failure.
        /// </summary>
        public const string CALLBACKTYPE_OnExitView = "OnExitView";
        public const string CALLBACKTYPE_OnExitViewFailed = "OnExitViewFailed";
        public const string CALLBACKTYPE_OnQueryFriendList = "OnQueryFriendList";
        public const string CALLBACKTYPE_OnQueryAvailablesInvitees = "OnQueryAvailablesInvitees";
        public const string CALLBACKTYPE_OnQueryMyAccount = "OnQueryMyAccount";
        public const string CALLBACKTYPE_OnApplyFriend = "OnApplyFriend";
        public const string CALLBACKTYPE_OnIsDarenUpdated = "OnIsDarenUpdated";
        public const string CALLBACKTYPE_OnQueryRank = "OnQueryRank";
        public const string CALLBACKTYPE_OnShare = "OnShare";
        public const string CALLBACKTYPE_OnReceivedNotification = "OnReceivedNotification";
        public const string CALLBACKTYPE_OnExtendFuncCall = "OnExtendFuncCall";
        /// <summary>
        /// OnSuccess and OnFailure carry no feature name, unlike the other callback types, so the
        /// type alone does not show which request the result belongs to.
        /// </summary>
        public const string CALLBACKTYPE_OnSuccess = "OnSuccess";
        public const string CALLBACKTYPE_OnFailure = "OnFailure";
        /// <summary>
        /// Every callback entry except OnLogoutDone uses its identifier suffix as its value, so a
        /// new entry that follows that pattern can be written from its name alone.
        /// </summary>
        public const string CALLBACKTYPE_OnCodeScannerFinish = "OnCodeScannerFinish";
        /* * SDK 中的状态 */

        /** 正在初始化 */
        public const int S_PREPARING = 0;

        /** 正在校验渠道服务器的握手信息 */
        public const int S_SDK_CHECKING = 1;

        /** 运营商服务器握手成功 */
        public const int S_SDK_CHECK_OK = 2;

        /** 运营商服务器握手失败 */
        public const int S_SDK_CHECK_ERR = 3;

        /** 正在校验游戏服务器的握手信息 */
        public const int S_GS_CHECKING = 4;

        /** 游戏服务器握手成功 */
        public const int S_GS_CHECK_OK = 5;

        /** 游戏服务器握手失败 */
        public const int S_GS_CHECK_ERR = 6;
        /* * 分享渠道 */

        /** sdk 分享到微博 */
        public const string SDK_ZENVALOR = "zenvalor";

        /** sdk 分享到易信 */
        public const string SDK_YIXIN = "yixin";

        /**
         * sdk debug开关
         * */
        public const string DEBUG_MODE = "DEBUG_MODE";
        /// <summary>
        /// DEBUG_MODE uses 1 for on and 0 for off. Any other integer, such as 2, matches neither
        /// constant: a test for DEBUG_MODE_TRUE treats it as off, while a test against
        /// DEBUG_MODE_FALSE treats it as on.
        /// </summary>
        public const int DEBUG_MODE_TRUE = 1;
        public const int DEBUG_MODE_FALSE = 0;

        /**
         * sdk 开启log开关
         * 因和CCEngine文件中冲突， 将SHOW_LOG 修改为 DEBUG_LOG
         * */
        public const string DEBUG_LOG = "DEBUG_LOG";

        /** 数据埋点模式
         * */
        public const string DATA_REPORT_MODE = "DATA_REPORT_MODE";  // 是否是登录前上报模式
        /// <summary>
        /// DATA_REPORT_MODE defines only 1 and 2. No constant names 0, so an int field left at its
        /// default of 0 matches neither mode, and readers need their own fallback for that case.
        /// </summary>
        public const int DATA_REPORT_MODE_DEFAULT = 1; // 默认模式，在登录后上报数据
        public const int DATA_REPORT_MODE_AFTER_LOGIN = 2;

        /**
         * 本地渠道修改PAYTYPE值
         * */
        public const int PAY_COOLPAD = 6;

        /**
         * 本地渠道修改PAYTYPE值
         * */
        public const int PAYTYPE_STANDALONE = 1;

        /**
         * 本地渠道修改PAYTYPE值
         * */
        public const int PAYTYPE_ONLINE = 2;

        /** 分享到微博 */
        public const int NT_SHARE_TYPE_WEIBO = 100;

        /** 分享到微信好友 */
        public const int NT_SHARE_TYPE_WEIXIN_FRIEND = 101;

        /** 分享到微信朋友圈 */
        public const int NT_SHARE_TYPE_WEIXIN_TIMELINE = 102;

        /** 分享到易信朋友 */
        public const int NT_SHARE_TYPE_YIXIN_FRIEND = 103;

        /** 分享到易信朋友圈 */
        public const int NT_SHARE_TYPE_YIXIN_TIMELINE = 104;

        /** 分享到QQ */
        public const int NT_SHARE_TYPE_QQ = 105;

        /** 分享到QZone */
        public const int NT_SHARE_TYPE_QZONE = 106;

        /** 分享到谷歌加 */
        public const int NT_SHARE_TYPE_PLUS = 107;

        /** 分享到FaceBook */
        public const int NT_SHARE_TYPE_FACEBOOK = 108;

        /** 分享到Garena */
        public const int NT_SHARE_TYPE_GARENA = 109;

        /**
         * 分享到 Kakao
         */
        public const int NT_SHARE_TYPE_KAKAO = 110;

        /**
         * 分享到Twitter
         */
        public const int NT_SHARE_TYPE_TWITTER = 111;

        /**
         * 分享到Zalo
         */
        public const int NT_SHARE_TYPE_ZALO = 112;

        /**
         * 分享到VK
         */
        public const int NT_SHARE_TYPE_VK = 113;

        /**
         * 分享到Line
         */
        public const int NT_SHARE_TYPE_LINE = 114;

        /**
         * CC游戏平台，标记cocos中获取fps静态变量值
         * */
        public const string CC_DEFAULT_FPS = "CC_DEFAULT_FPS";

        /**
         * CC游戏平台，标记cocos中是否显示设置中的来年fps开关
         * */
        public const string CC_SHOW_FPS_SETTING = "CC_SHOW_FPS_SETTING";

        /**
         * CC游戏平台，标记获取手机的质量
         * */
        public const string CC_PERFORMANCE = "CC_PERFORMANCE";

        /** CC游戏平台，标记获取手机的质量   -1不支持 */
        public const int CC_PERFORMANCE_NOT_SUPPORT = -1;

        /** CC游戏平台，标记获取手机的质量    0微智新 */
        public const int CC_PERFORMANCE_GOOD = 0;

        /** CC游戏平台， 标记获取手机的质量      1微智差 */
        public const int CC_PERFORMANCE_SOSO = 1;

        /**
         * 锚定窗口视图模式
         */
        public const string CC_WINDOW_STATE = "CC_WINDOW_STATE";

        /**
         * 是否需要无参数回档 (1 需要 0不需要 GlobalValues.RETRIEVE_USER)
         */
        public const int RETRIEVE_USER_FALSE = 0;
        /// <summary>
        /// RETRIEVE_USER_FALSE (0) and RETRIEVE_USER_TRUE (1) are the int values for the
        /// RETRIEVE_USER string key declared near the end of this class, as the doc above states.
        /// </summary>
        public const int RETRIEVE_USER_TRUE = 1;

        /** 分享内容后面拼接的参数的key */
        public const string TIMELINE_KEY = "TIMELINE_KEY";

        // Global channel values
        // 设置QQAPPID， 用于分享时接入使用
        public const string QQ_APPID = "QQ_APPID";

        /** 设置QQ_APP_KEY， 用于分享时接入使用 */
        public const string QQ_APP_KEY = "QQ_APP_KEY";

        /** 设置WX_APPID, 用于分享时接入使用 */
        public const string WX_APPID = "WX_APPID";

        /** 设置WX_APP_KEY, 用于分享时接入使用 */
        public const string WX_APP_KEY = "WX_APP_KEY";

        /************************* GlobalValues中Swrve列表中项 ************************** */
        /** SwrevePay SwrvePurchase参数 */
        public const string SWRVE_PURCHASE_ITEM = "SWRVE_PURCHASE_ITEM";

        /** SwrevePay SwrvePurchase参数 */
        public const string SWRVE_PURCHASE_QUANTITY = "SWRVE_PURCHASE_QUANTITY";

        /** SwrevePay SwrveEvent参数 */
        public const string SWRVE_EVENT_PAYLOAD = "SWRVE_EVENT_PAYLOAD";

        /** SwrevePay SwrveCurrencyGiven参数 */
        public const string SWRVE_CURRENCYGIVEN_CURRENCY = "SWRVE_CURRENCYGIVEN_CURRENCY";

        /** SwrevePay SwreveIAP参数*/
        public const string SWRVE_IAP_CURRENCY = "SWRVE_IAP_CURRENCY";

        /** SwrevePay SwreveIAP参数 */
        public const string SWRVE_IAP_REWARDS = "SWRVE_IAP_REWARDS";

        /** SwrevePay SwreveIAP参数 */
        public const string SWRVE_IAP_PRODUCTPRICE = "SWRVE_IAP_PRODUCTPRICE";

        /** Swrve支付功能 是否使用Swrve支付 => swrve在线支付传true */
        public const string SWRVE_FUNC_PURCHASE = "SWRVE_FUNC_PURCHASE";

        /** Swrve各个SDK接口功能标记  */
        public const string SWRVE_FUNC = "SWRVE_FUNC";

        /** SwrevePay SwrveCurrencyGiven参数 */
        public const string SWRVE_CURRENCYGIVEN_AMOUNT = "SWRVE_CURRENCYGIVEN_AMOUNT";

        /** 资源ID   */
        public const string SWRVE_RESOURCE = "SWRVE_RESOURCE";

        /** SwrvePay SwrvePurchase参数 */
        public const string SWRVE_PURCHASE_COST = "SWRVE_PURCHASE_COST";

        /** SwrevePay CurrencyGiven */
        public const string SWRVE_FUNC_CURRENCYGIVEN = "SWRVE_FUNC_CURRENCYGIVEN";

        /** SwrevePay IAP */
        public const string SWRVE_FUNC_IAP = "SWRVE_FUNC_IAP";

        /** SwrevePay UserUpdate参数 */
        public const string SWRVE_FUNC_USERUPDATE = "SWRVE_FUNC_USERUPDATE";

        /** SwrevePay IAP参数 */
        public const string SWRVE_IAP_PRODUCTID = "SWRVE_IAP_PRODUCTID";

        /** SwrvePay SwrvePurchase事件名 */
        public const string SWRVE_PURCHASE_CURRENCY = "SWRVE_PURCHASE_CURRENCY";

        /** SwrvePay 自定义事件名参数*/
        public const string SWRVE_EVENT_NAME = "SWRVE_EVENT_NAME";

        /** SwrvePay UserUpdate参数 */
        public const string SWRVE_USERUPDATE_ATTRIBUTES = "SWRVE_USERUPDATE_ATTRIBUTES";

        /** SwrvePay 自定义事件参数功能开关参数 is or not */
        public const string SWRVE_FUNC_EVENT = "SWRVE_FUNC_EVENT";

        /** SwrvePay IAP参数 */
        public const string SWRVE_IAP_QUANTITY = "SWRVE_IAP_QUANTITY";

        /** 用户ID Swrve key third party id */
        public const string USER_KEY = "USER_KEY";

        /** 用户类型 existting(已存在) or new(新用户) */
        public const string USER_TYPE = "USER_TYPE";

        /** 域，按中国地区与其他地区区分 */
        public const string DOMAIN = "DOMAIN";

        /** 多语言 zh_hans: 简体中文 es:西班牙  zh_Hant: 繁体  */
        public const string LANGUAGE_CODE = "LANGUAGE_CODE";
        /// <summary>
        /// The language values are upper case and use an underscore before the script, as in
        /// "ZH_HANT". The LANGUAGE_CODE doc writes lowercase or mixed-case forms such as "zh_hans",
        /// so a case-sensitive comparison between the two fails unless one side is normalised, for
        /// example with ToUpperInvariant.
        /// </summary>
        public const string LANGUAGE_CODE_AUTO = "AUTO"; //Android语言, 仅SDK内部使用
        public const string LANGUAGE_CODE_ES = "ES"; //西班牙语
        public const string LANGUAGE_CODE_ZH_HANT = "ZH_HANT"; //繁体
        public const string LANGUAGE_CODE_PT = "PT"; //葡萄牙
        public const string LANGUAGE_CODE_EN = "EN"; //英语
        /// <summary>
        /// ZH_HANS and ZH_HANT differ only in their last letters, so a prefix test on "ZH_" cannot
        /// tell simplified from traditional; compare the whole value.
        /// </summary>
        public const string LANGUAGE_CODE_ZH_HANS = "ZH_HANS"; //简体中文

        /** 微博SSO接入地址  */
        public const string WEIBO_SSO_URL = "WEIBO_SSO_URL";

        /** 微博SSO key  */
        public const string WEIBO_SSO_APP_KEY = "WEIBO_SSO_APP_KEY";

        /** 易信分享API url */
        public const string SHARE_YIXIN_API = "SHARE_YIXIN_API";

        /** 微博分享API url */
        public const string SHARE_WEIBO_API = "SHARE_WEIBO_API";

        /** 微信分享API URL*/
        public const string SHARE_WEIXIN_API = "SHARE_WEIXIN_API";

        /** QQ分享API URL*/
        public const string SHARE_QQ_API = "SHARE_QQ_API";

        /** 客服游戏评价h5页面 */
        public const string NT_WEB_GAME_REVIEW = "NT_WEB_GAME_REVIEW";

        /** 客服指引页面h5 */
        public const string NT_WEB_CUSTOMER_SUPPORT_GUIDE = "NT_WEB_CUSTOMER_SUPPORT_GUIDE";

        /** 游戏公告详情页面h5 */
        public const string NT_WEB_NOTICE_INGAME = "NT_WEB_NOTICE_INGAME";

        /** 客服历史记录页面h5 */
        public const string NT_WEB_CUSTOMER_SUPPORT_HISTORY = "NT_WEB_CUSTOMER_SUPPORT_HISTORY";

        /** 优惠券页面h5 */
        public const string NT_WEB_COUPON = "NT_WEB_COUPON";

        /** 游戏公告介绍页面h5 */
        public const string NT_WEB_NOTICE_INTRO = "NT_WEB_NOTICE_INTRO";

        /** 活动详情页面h5 */
        public const string NT_WEB_PROMOTION_EVENT = "NT_WEB_PROMOTION_EVENT";

        /** 活动其他页面h5 */
        public const string NT_WEB_PROMOTION_ETC = "NT_WEB_PROMOTION_ETC";

        /** 客服问题咨询页面h5 */
        public const string NT_WEB_CUSTOMER_SUPPORT_INQUIRY = "NT_WEB_CUSTOMER_SUPPORT_INQUIRY";

        /** 活动列表页面h5 */
        public const string NT_WEB_PROMOTION_MAIN = "NT_WEB_PROMOTION_MAIN";

        /** 客服faq页面h5 */
        public const string NT_WEB_CUSTOMER_SUPPORT_FAQ = "NT_WEB_CUSTOMER_SUPPORT_FAQ";

        /** 客服首页页面h5 */
        public const string NT_WEB_CUSTOMER_SUPPORT_HOME = "NT_WEB_CUSTOMER_SUPPORT_HOME";

        /** 活动抽奖页面h5 */
        public const string NT_WEB_FREE_CHARGEVIEW = "NT_WEB_FREE_CHARGEVIEW";

        /// <summary>
        /// GAME_REGION_CN shares the GAME_REGION_ prefix with AS, SA and US, which are declared
        /// beside the GAME_REGION key further down. All four are two-letter upper-case strings.
        /// </summary>
        public const string GAME_REGION_CN = "CN"; //中国大陆

        /// <summary>
        /// The NT_AUTH_NAME_ strings are separate from the AUTH_ int codes above, and the class
        /// holds no table between the two groups. Adding a login kind therefore means adding both
        /// constants wherever both forms are used.
        /// </summary>
        public const string NT_AUTH_NAME_UNLOGIN = "unlogin"; //未登陆

        public const string NT_AUTH_NAME_NATIVE = "native"; //native

        public const string NT_AUTH_NAME_GUEST = "guest"; //游客

        /// <summary>
        /// The identifier is written in mixed case (GameCenter), but the value is all lowercase,
        /// like every other value in this group.
        /// </summary>
        public const string NT_AUTH_NAME_GameCenter = "gamecenter"; //GameCenter

        public const string NT_AUTH_NAME_TWITTER = "twitter"; //自定义，用于显示的字符串

        public const string NT_AUTH_NAME_FACEBOOK = "facebook"; //FACEBOOK

        public const string NT_AUTH_NAME_QQ = "qq"; //QQ

        public const string NT_AUTH_NAME_DUOKU = "duoku"; //多酷

        public const string NT_AUTH_NAME_JOYBOMB = "joybomb"; //Joybomb

        public const string NT_AUTH_NAME_MOBILE = "mobile"; //手机

        public const string NT_AUTH_NAME_WEIBO = "weibo"; //微博

        public const string NT_AUTH_NAME_BEETALK = "beetalk"; //BEETALK

        /// <summary>
        /// The value is the digit string "91", not a number. It is not equal to the int AUTH_91,
        /// whose value is 10, nor to the text "10".
        /// </summary>
        public const string NT_AUTH_NAME_91 = "91"; //91平台

        public const string NT_AUTH_NAME_GOOGLE = "google"; //谷歌

        /// <summary>
        /// NT_AUTH_NAME_GARENA, NT_AUTH_NAME_GameCenter and NT_AUTH_NAME_JOYBOMB have no AUTH_
        /// integer counterpart in this class. AUTH_WEIXIN likewise has no NT_AUTH_NAME_WEIXIN; the
        /// wechat entry just below is named differently.
        /// </summary>
        public const string NT_AUTH_NAME_GARENA = "garena"; //Garena

        /** 第3方登录需要跳转的微信渠道 */
        public const string NT_AUTH_NAME_WECHAT = "wechat";

        /// <summary>
        /// The AUTH_ codes skip 12, going from AUTH_BEETALK (11) to AUTH_KAKAO (13). A loop over 0
        /// to 14 would therefore meet one value with no name.
        /// </summary>
        public const string NT_AUTH_NAME_KAKAO = "kakao"; //KAKAO

        /** 保存对接第3方登录过程需要用到的token key */
        public const string NT_OAUTH_ACCESS_TOKEN = "NT_OAUTH_ACCESS_TOKEN";

        /** 塞班计费点 start **/
        /** 布尔值 日志上报时需要包含 MAC 地址 */
        public const string SDC_LOG_MAC_ADDR = "SDC_LOG_MAC_ADDR";

        /** 布尔值 日志上报时需要包含 联网方式 */
        public const string SDC_LOG_APP_NETWORK = "SDC_LOG_APP_NETWORK";

        /** 布尔值 日志上报时需要包含 应用版本号*/
        public const string SDC_LOG_APP_VER = "SDC_LOG_APP_VER";

        /** 布尔值 日志上报时需要包含 设备屏幕高度 */
        public const string SDC_LOG_DEVICE_HEIGHT = "SDC_LOG_DEVICE_HEIGHT";

        /** 布尔值 日志上报时需要包含 设备操作系统版本*/
        public const string SDC_LOG_OS_VER = "SDC_LOG_OS_VER";

        /** 布尔值 日志上报时需要包含 设备序列码SN*/
        public const string SDC_LOG_UDID = "SDC_LOG_UDID";

        /** 布尔值 日志上报时需要包含 操作系统名称*/
        public const string SDC_LOG_OS_NAME = "SDC_LOG_OS_NAME";

        /** 布尔值 日志上报时需要包含 应用渠道ID*/
        public const string SDC_LOG_APP_CHANNEL = "SDC_LOG_APP_CHANNEL";

        /** 布尔值 日志上报时需要包含 设备型号*/
        public const string SDC_LOG_DEVICE_MODEL = "SDC_LOG_DEVICE_MODEL";

        /** 布尔值 日志上报时需要包含 网络运营商名称*/
        public const string SDC_LOG_APP_ISP = "SDC_LOG_APP_ISP";

        /** 布尔值 日志上报时需要包含 设备分辨率宽*/
        public const string SDC_LOG_DEVICE_WIDTH = "SDC_LOG_DEVICE_WIDTH";

        /** 塞班计费点 end **/

        /** 设备CC_CODE */
        public const string COUNTRY_CODE = "COUNTRY_CODE";

        /** 游戏地区 */
        public const string GAME_REGION = "GAME_REGION";

        /** 东南亚地区 */
        public const string GAME_REGION_AS = "AS";

        /** 南亚地区 */
        public const string GAME_REGION_SA = "SA";

        /** 网游派 */
        public const string GAME_REGION_US = "US";

        /// <summary>
        /// DEFAULT_CMCC_PAYTYPE is a key. The CCTYPE_ values below are full identifier texts such
        /// as "CCTYPE_CMCC", not short carrier codes, so they only compare equal to these same
        /// constants.
        /// </summary>
        public const string DEFAULT_CMCC_PAYTYPE = "DEFAULT_CMCC_PAYTYPE";

        /// <summary>
        /// Each of the four carrier-type values equals its identifier, so the stored text can be
        /// read directly in logs. Lookups must still use the exact spelling, CCTYPE_UNKNOW
        /// included.
        /// </summary>
        public const string CCTYPE_UNKNOW = "CCTYPE_UNKNOW"; //未知

        public const string CCTYPE_CTCC = "CCTYPE_CTCC"; //电信

        public const string CCTYPE_CMCC = "CCTYPE_CMCC"; //移动

        public const string CCTYPE_CUCC = "CCTYPE_CUCC"; //联通

        /** CMCC_PAYTYPE接口地址 */
        public const string CMCC_PAYTYPE_URL = "CMCC_PAYTYPE_URL";

        /** 请求CMCC_PAYTYPE */
        public const string REQUEST_CMCC_PAYTYPE = "REQUEST_CMCC_PAYTYPE";

        /** 成功页Activity类名 */
        public const string SUCCESS_ACTIVITY_CALSSS = "SUCCESS_ACTIVITY_CALSSS";

        /** 失败页Activity类名 */
        public const string FAIL_ACTIVITY_CALSSS = "FAIL_ACTIVITY_CALSSS";

        /** WEB支付登录状态字段 */
        public const string WEB_LOGIN_STATUS = "WEB_LOGIN_STATUS";

        /** WEB支付登录状态成功 */
        public const string WEB_LOGIN_SUCCESS = "1";

        /** WEB支付登录状态失败 */
        public const string WEB_LOGIN_FAIL = "0";

        /** WEB_Pay session*/
        public const string WEB_SESSION = "WEB_SESSION";

        /** WEB_Pay uid */
        public const string WEB_UID = "WEB_UID";


        /** 游客转正式原始账号SESSION*/
        public const string ORIGIN_GUEST_SESSION = "ORIGIN_GUEST_SESSION";

        /** 用户归属的登录渠道  */
        public const string LOGIN_CHANNEL = "LOGIN_CHANNEL";

        /** 可绑定外部账户的渠道名称**/
        public const string EXTERNAL_CHANNEL = "EXTERNAL_CHANNEL";

        /** 可绑定的外部账户的操作列表 JSON **/
        public const string EXTERNAL_OP_LIST = "EXTERNAL_OP_LIST";

        /** 用户派生的渠道列表  */
        public const string DERIVE_CHANNEL = "DERIVE_CHANNEL";

        /** springbird产生聚焦游戏埋点数据之后是否在暂停时发送  */
        public const string SHOULDSCCPAUSED = "SHOULDSCCPAUSED";

        //整体信息
        public const string NT_QUERY_FRIENDS_COUNT = "NT_QUERY_FRIENDS_COUNT";

        //游戏内好友总数
        public const string NT_QUERY_FRIENDS_IN_GAME_COUNT = "NT_QUERY_FRIENDS_IN_GAME_COUNT";

        //请求好友列表的起始序号
        public const string NT_QUERY_FRIENDS_START_INDEX = "NT_QUERY_FRIENDS_START_INDEX";

        //游戏内好友的总数
        public const string NT_QUERY_FRIENDS_IN_GAME_TOTAL = "NT_QUERY_FRIENDS_IN_GAME_TOTAL";

        //游戏好友总数
        public const string NT_QUERY_FRIENDS_TOTAL = "NT_QUERY_FRIENDS_TOTAL";

        //请求好友列表的起始序号
        public const string NT_QUERY_FRIENDS_IN_GAME_START_INDEX = "NT_QUERY_FRIENDS_IN_GAME_START_INDEX";


        //googlePlay，    订阅品
        public const string ITEM_TYPE_SUBSCRIPTION = "02";

        //googlePlay，    非消费品
        public const string ITEM_TYPE_NON_CONSUMABLE = "01";

        //googlePlay，    消费品
        public const string ITEM_TYPE_CONSUMABLE = "00";

        //googlePlay，    所有
        public const string ITEM_TYPE_ALL = "10";

        //googlePlay，    自动续费订阅项
        public const string ITEM_TYPE_AUTO_RECURRING_SUBSCRIPTIONS = "03";

        /** Android Store类型 */
        public const string STORE_TYPE = "STORE_TYPE";

        /** 烽火台 验证方式 */
        public const string VERIFY_TYPE = "VERIFY_TYPE";

        /** 烽火台 分包ID */
        public const string PACKET_ID = "PACKET_ID";

        /** 强更新下载地址 */
        public const string UPDATE_DOWNLOAD_URL = "UPDATE_DOWNLOAD_URL";

        /** 强更新请求地址 */
        public const string UPDATE_CHECK_URL = "UPDATE_CHECK_URL";

        /** 资源包URL , Force update the packag URL */
        public const string PACKAGE_URL = "PACKAGE_URL";

        /** AVATAR_URL key*/
        public const string AVATAR_URL = "AVATAR_URL";

        /** 静默包地址 key*/
        public const string NT_COMPACT_URL = "COMPACT_URL";

        /** 扫码支付地址 key*/
        public const string CODE_SCANNER_PAY_URL = "CODE_SCANNER_PAY_URL";

        /** 动态通告域名 key*/
        public const string NT_CDN_SERVER = "NT_CDN_SERVER";

        /** 回调后显示的文字 key*/
        public const string NT_CALLBACK_MESSAGE = "NT_CALLBACK_MESSAGE";

        /** 是否连接到UniSDK服务器 1是0否 */
        public const string REQUEST_UNISDK_SERVER = "REQUEST_UNISDK_SERVER";

        /** unisdk distinct的key的MODE */
        public const string UNISDK_SERVER_MODE = "UNISDK_SERVER_MODE";

        /**  游戏公钥(RSA_PUBLIC)或 appSecret, 用于调用分发服的数据解密和'继续充值'交互参数验签 */
        public const string UNISDK_SERVER_KEY = "UNISDK_SERVER_KEY";

        /** UNISDK 'createOrder'中用户的privateParam字段传回后需透传回游戏渠道服务器 */
        public const string UNISDK_SERVER_PRIVATEPARAM = "UNISDK_SERVER_PRIVATEPARAM";

        /** 方便游戏渠道服ext数据的请求 */
        public const string UNISDK_SERVER_EXTPARAM = "UNISDK_SERVER_EXTPARAM";

        /** UNISDK服务器地址*/
        public const string UNISDK_SERVER_URL = "UNISDK_SERVER_URL";

        /** 消除订单*/
        public const string UNISDK_CONSUMEORDER_URL = "UNISDK_CONSUMEORDER_URL";

        /** 游戏派3.0 web端 JF_LOGIN的参数 **/
        public const string UNISDK_JF_GAS3_WEB = "UNISDK_JF_GAS3_WEB";

        /** 游戏派3.0 Native端 JF_LOGIN的参数 **/
        public const string UNISDK_JF_GAS3_URL = "UNISDK_JF_GAS3_URL";

        /** UNISDK扩展字段*/
        public const string UNISDK_EXT_INFO = "UNISDK_EXT_INFO";


        /// <summary>
        /// The U-prefixed profile keys (UBIRTHDAY, UGENDER, UEMAIL, UHOMETOWN, UAGE) come with no
        /// format. The encoding of a date, gender or age is left to whoever writes the value.
        /// </summary>
        public const string UBIRTHDAY = "UBIRTHDAY";


        public const string UGENDER = "UGENDER";

        public const string UEMAIL = "UEMAIL";

        public const string UHOMETOWN = "UHOMETOWN";

        /// <summary>
        /// UAGE and UBIRTHDAY are separate keys. Nothing here derives one from the other, so both
        /// can be present and disagree.
        /// </summary>
        public const string UAGE = "UAGE";

        /// <summary>
        /// FB_UID, CHANNEL_UID and USER_ID further down are distinct keys. Each id lives under its
        /// own name, and none of them is an alias for UID ("UIN") or GAME_UID.
        /// </summary>
        public const string FB_UID = "FB_UID";

        public const string CHANNEL_UID = "CHANNEL_UID";

        public const string NEED_PLAY_GAME_SERVICE = "NEED_PLAY_GAME_SERVICE";

        /// <summary>
        /// VERIFY_MODE and VERIFY_TYPE, declared earlier, are two separate keys with different
        /// text, not one setting under two names.
        /// </summary>
        public const string VERIFY_MODE = "VERIFY_MODE";

        /// <summary>
        /// DK_APP_KEY and DK_APPID parallel APP_KEY and APPID near the top of the class but use
        /// their own text, so their values are stored apart from the main app's values.
        /// </summary>
        public const string DK_APP_KEY = "DK_APP_KEY";

        public const string DK_APPID = "DK_APPID";

        /// <summary>
        /// The MONTHTYPE values are the strings "0", "1" and "2", not ints. Compare them with
        /// string equality, because the int 1 and the text "1" are never equal in C#.
        /// </summary>
        public const string MONTHTYPE = "MONTHTYPE";

        public const string MONTHTYPE_OTHER = "0"; //保底

        public const string MONTHTYPE_SUBMONTH = "1"; //新增订阅用户（包月）

        public const string MONTHTYPE_UNSUBMONTH = "2"; //脱订阅用户（包月）

        //SetExParams中
        public const string CHANNEL_ID = "CHANNEL_ID";

        public const string CHANNEL_UNKNOW = "CHANNEL_UNKNOW";

        public const string REFRESH_TOKEN = "REFRESH_TOKEN"; //oAuth刷新token的key

        /// <summary>
        /// EXCHANGE_UNIT and EXCHANGE_RATE are independent keys. A unit stored under one is not
        /// read through the other.
        /// </summary>
        public const string EXCHANGE_UNIT = "EXCHANGE_UNIT";

        public const string CP_KEY = "CP_KEY";

        /// <summary>
        /// This string key pairs with the int values RETRIEVE_USER_FALSE (0) and RETRIEVE_USER_TRUE
        /// (1) declared earlier.
        /// </summary>
        public const string RETRIEVE_USER = "RETRIEVE_USER";

        ///<summary>
        /// 用于APPSFLYER上报打开sdk窗口数据
        /// </summary> 
        public const string UDID = "UDID"; // 设备ID

        /// <summary>
        /// Like the other key constants here, this holds only the key's name; the actual dev key is
        /// whatever value is stored under it.
        /// </summary>
        public const string APPSFLYER_DEV_KEY = "APPSFLYER_DEV_KEY";  // APPSFLYER设备key

        /// <summary>
        /// GAMEID, JF_GAMEID, PROTOCOL_GAMEID and APPID are four distinct keys, so a game id set
        /// under one of them is not visible under the others.
        /// </summary>
        public const string GAMEID = "GAMEID"; // 游戏ID

        public const string NT_LINE_ERROR_CODE = "NT_LINE_ERROR_CODE"; // Line登录报错信息

        /// <summary>
        /// This flag is separate from FLOAT_BTN_POS, whose positions are the codes 1 to 8 declared
        /// earlier, so setting a position leaves this key untouched.
        /// </summary>
        public const string FLOATBTN_CLOSED = "FLOATBTN_CLOSED"; //浮动按钮是否常驻

        /***********************协议编码参数*******************************/
        public const string PROTOCOL_GAMEID = "PROTOCOL_GAMEID";
        public const string LAUNCHER_NAME = "LAUNCHER_NAME";  // 桌面名

        /// <summary>
        /// RSA_PRIVATE and RSA_PUBLIC are key names, not key material. Their text is just the
        /// identifier, and the key itself is whatever is stored under that name.
        /// </summary>
        public const string RSA_PRIVATE = "RSA_PRIVATE";//应用自身的 rsa 私钥，用于请求签名
        /// <summary>
        /// The UNISDK_SERVER_KEY doc says that entry may also hold an RSA public key. It is still a
        /// separate entry from RSA_PUBLIC, so filling one does not fill the other.
        /// </summary>
        public const string RSA_PUBLIC = "RSA_PUBLIC"; //桌子上提供的rsa公钥，用户数据的解密和返回参数的验签

        public const string PF = "PF"; //平台
        public const string PFKEY = "PFKEY";  // 用户唯一标识
        /// <summary>
        /// PLATFORM_KEY and PFKEY are distinct keys despite their similar names; each holds its own
        /// value.
        /// </summary>
        public const string PLATFORM_KEY = "PLATFORM_KEY";  //消除订单参数的加密

        /** 直接分享到QQ时，参数出错时的错误码，用户判断参数拼接是否出错*/
        public const string SHARE_ERR_CODE = "SHARE_ERR_CODE";

        /// <summary>
        /// No format is fixed here. Whether the value is in seconds or milliseconds, and whether it
        /// is text or a number, is left to the writer and reader of the key.
        /// </summary>
        public const string TIMESTAMP = "TIMESTAMP"; // 用户查询订单时的时间戳参数

        /// <summary>
        /// INNER_MODE_SECOND_CHANNEL and INNER_MODE_NO_PAY share a prefix but are separate keys, so
        /// setting one does not turn on the other.
        /// </summary>
        public const string INNER_MODE_SECOND_CHANNEL = "INNER_MODE_SECOND_CHANNEL"; //h5游戏SDKActivity使用的加载的渠道

        /** SDK不使用自身的充值功能，由游戏自身实现充值*/
        public const string INNER_MODE_NO_PAY = "INNER_MODE_NO_PAY";

        /** 游戏自定义的传输至SDK的数据*/
        public const string EXTRA_DATA = "EXTRA_DATA";

        /// <summary>
        /// ADVERTISER_APPID is a separate key from APPID, so a value stored for advertising does
        /// not replace the main app id.
        /// </summary>
        public const string ADVERTISER_APPID = "ADVERTISER_APPID";   //投放广告的APPID

        /// <summary>
        /// USER_ID is separate from UID ("UIN"), FULL_UID, CHANNEL_UID and GAME_UID. Reading one of
        /// those keys never returns this value.
        /// </summary>
        public const string USER_ID = "USER_ID"; // 从渠道获得的唯一UID

        /// <summary>
        /// GAME_VERSION and APP_VERSION near the top are distinct keys, so both can be set and can
        /// differ.
        /// </summary>
        public const string GAME_VERSION = "GAME_VERSION"; // 游戏版本

        /// <summary>
        /// In the format note for this key, the colon in "1：xx" is the full-width character U+FF1A,
        /// not an ASCII colon; splitting such text on ':' leaves it whole.
        /// </summary>
        public const string EXCHANGE_RATE = "EXCHANGE_RATE"; // 需要向渠道兑换的汇率 格式 "1：xx"

        public const string ALLOW_CONTINUE_PAY = "ALLOW_CONTINUE_PAY";

        /// <summary>
        /// DEVICE_IP and DEVICE_ID are separate keys, and INVALID_DEVICE_ID is the defined fallback
        /// only for DEVICE_ID, not for this one.
        /// </summary>
        public const string DEVICE_IP = "DEVICE_IP"; //设备IP

        /** 没有角色充值时，游戏在商品名字前加的预留字段*/
        public const string PRODUCT_NAME_PREFIX = "PRODUCT_NAME_PREFIX";

        /** 代理server服务的URL地址*/
        public const string PROXYSERVER_ADDRESS = "PROXYSERVER_ADDRESS";

        /** 研发3.0内购接口*/
        public const string PURCHASE_REG_SERVER = "PURCHASE_REG_SERVER";

        /** 聚焦游戏回调函数时参数的加密字段*/
        public const string BUOY_PRIVATEKEY = "BUOY_PRIVATEKEY";

        /** 赋能游戏充值传输的加密token*/
        public const string PAY_TOKEN = "PAY_TOKEN";

        /** 上传数据类型 - 1:正常上报  2. 晚上报    0. 未设置*/
        public const string UPLOAD_DATA_TYPE = "UPLOAD_DATA_TYPE";

        /** 赋能游戏需要三方登录*/
        public const string HAS_3N = "HAS_3N";

        /**支付业务offerId*/
        public const string OFFER_ID = "OFFER_ID";
    }
}
