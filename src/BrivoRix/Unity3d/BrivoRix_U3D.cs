/*
 * Receives SDK callbacks as JSON strings and routes them by their callbackType field to private
 * handlers, most of which only log. log writes to the Unity console and sends setMessage up the
 * hierarchy. A successful login callback starts a coroutine that waits for the HTTP base URL and
 * posts the SDK's auth JSON to the login endpoint. That coroutine then reconciles the stored
 * username and hands the parsed reply to the HTTP response queue on the main thread. ShareInfo
 * serialises share parameters with platform-specific keys, and WinMessagebox exposes the Win32
 * message box.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

using System;

using System.Text;

using LitJson;


using System.Runtime.InteropServices;

using System.Security.Cryptography;

namespace BrivoRix.Unity3d {
	public class SdkU3dCallbackMessage : MonoBehaviour {

		void Start()

		{

		}

		//call this method when have sdk callback message.

		public void OnSdkMsgCallback(string jsonstr)

		{
			
			log("CallbackMessage - OnGameSdkCallback message: jsonstr=" + jsonstr);

			// ToObject throws on malformed JSON, so a bad message aborts the dispatch with an
			// exception.
			LitJson.JsonData parsed = LitJson.JsonMapper.ToObject (jsonstr);



			LitJson.JsonData jsonCallbackType = parsed["callbackType"];

			LitJson.JsonData jsonCode = parsed["code"];

			LitJson.JsonData jsonData = parsed["data"];



			// Both fields are cast before any branch is chosen, so every message needs
			// callbackType as a string and code as an integer, even for types that no branch
			// handles.
			string callbackType = (string)jsonCallbackType;

			int code = (int)jsonCode;



			// Names are compared case-sensitively: the logout branch matches "onLogoutDone" with a
			// lowercase first letter. A type that matches no branch falls through with no action.
			if (callbackType == "OnFinishInit")

			{

				string data = (string)jsonData;

				OnFinishInit(code, data);

			}

			else if (callbackType == "OnLoginDone")

			{

				string data = (string)jsonData;

				OnLoginDone(code, data);

			}

			else if (callbackType == "onLogoutDone")

			{

				string data = (string)jsonData;

				OnLogoutDone(code, data);

			}

			else if (callbackType == "OnLeaveSdk")

			{

				string data = (string)jsonData;

				OnLeaveSdk(code, data);

			}

			else if (callbackType == "OnOrderCheck")

			{

				// Order data stays a JSON object and is converted inside OnOrderCheck.
				LitJson.JsonData jsonOrder = jsonData;

				OnOrderCheck(code, jsonOrder);

			}

			else if (callbackType == "OnContinue")

			{

				string data = (string)jsonData;

				OnContinue(code, data);

			}

			else if (callbackType == "OnExitView")

			{

				string data = (string)jsonData;

				OnExitView(code, data);

			}

			else if (callbackType == "OnExitViewFailed")

			{

				
			}

			else if (callbackType == "OnQueryFriendList")

			{
				
			}

			else if (callbackType == "OnQueryAvailablesInvitees")

			{
				
			}

			else if (callbackType == "OnQueryMyAccount")

			{
				
			}

			else if (callbackType == "OnApplyFriend")

			{
				
			}

			else if (callbackType == "OnIsDarenUpdated")

			{
				// For this branch and OnShare, data must be a JSON boolean, not a string.
				bool data = (bool)jsonData;

				OnIsDarenUpdated(code, data);
			}

			else if (callbackType == "OnQueryRank")

			{

			}

			else if (callbackType == "OnShare")

			{

				bool data = (bool)jsonData;

				OnShare(code, data);

			}

			else if (callbackType == "OnExtendFuncCall")

			{

				string data = (string)jsonData;

				OnExtendFuncCall(code, data);

			}

			else if (callbackType == "OnSuccess")

			{

				// Success, failure and scanner results carry their own code inside data; the outer
				// code read above is not passed on.
				int retcode = (int) jsonData["code"];

				string message = (string) jsonData["message"];

				OnSuccess(retcode, message);

			}

			else if (callbackType == "OnFailure")

			{

				int retcode = (int) jsonData["code"];

				string message = (string) jsonData["message"];

				OnFailure(retcode, message);

			}

			else if (callbackType == "OnCodeScannerFinish")

			{
				int retcode = (int) jsonData["code"];

				string extra = (string)jsonData["extra"];

				OnCodeScannerFinish(retcode, extra);
			}
		}



		private void OnFinishInit(int code, string msg)

		{
			
			// Logs the init result and then sets the SDK's "ip" auth key, whatever the code.
			log(string.Format("CallbackMessage - OnFinishInit: code={0}, msg={1}", code, msg));

			//Test code: set ip.

			SdkU3d.setJFSauthWithKey("ip", "127.0.0.1", false);

		}



		private void OnLoginDone(int code, string msg)

		{
			log(string.Format("CallbackMessage - OnLoginDone: code={0}, msg={1}", code, msg));

			// Only code 0 acts; every other code, listed or not, ends the callback after logging.
			switch (code)

			{

			case 0:
				{
					LogUtil.debug("登录成功后的逻辑");
					// The Lua host change and identification run synchronously before the
					// coroutine starts; the coroutine then waits until HttpURL.BASE_URL is
					// non-empty.
					LuaManager.Instance.CallFunction("GameHelper.ChangeCenterHost");
					LuaHelper.Identification();
					StartCoroutine(OnNeteaseNetLogin());
					break;

				}

			case 1:

				break;

			case 2:

				break;

			case 3:

				break;

			case 4:

				break;

			case 5:

				break;

			case 6:

				break;

			case 10:

				break;

			case 11:

				break;

			case 12:

				break;

			case 13:

				break;

			}
		}

		private IEnumerator OnNeteaseNetLogin()
		{
			// Polls once per frame with no timeout, so the request waits indefinitely while
			// BASE_URL stays empty.
			while (string.IsNullOrEmpty(HttpURL.BASE_URL))
			{
				yield return null;
			}
			string url = HttpURL.BASE_URL + HttpURL.NeteaseNetLogin;
			string sauth_json = SdkU3d.getPropStr("SAUTH_JSON");
			// The SDK's auth JSON is parsed so the ip and hostid fields can be overwritten, with
			// hostid set to 60, before it is serialised back.
			JsonData json = JsonMapper.ToObject(sauth_json);
			json["ip"] = "127.0.0.1";
			json["hostid"] = 60;
			sauth_json = json.ToJson();
            WWWForm form = new WWWForm();
			form.AddField("sauth_json", sauth_json);
			LogUtil.debug("请求的url:"+ url);
			// Supplying a form makes WWW send a POST with the auth JSON as a single form field.
			WWW www = new WWW(url, form);
			yield return www;

			string errorRet = string.Empty;
			// A transport error is only logged; nothing is queued, so no response handler learns
			// of the failure.
			if (!string.IsNullOrEmpty(www.error))
			{
				errorRet = "WWW error: " + www.error + "content: " + www.text;
				LogUtil.debug(errorRet);
			}
			else
			{
				LogUtil.debug(url + "返回数据" + www.text);
                ClientResponse rep = new ClientResponse();
				rep.httpUrl = HttpURL.NeteaseNetLogin;
				rep.message = www.text;
				// The "as" cast yields null unless the reply is a JSON object; Status then decides
				// which queue entry is built below.
				rep.data = fastJSON.JSON.Parse(www.text) as System.Collections.Generic.Dictionary<string, object>;
                rep.status = rep.data.readInt("Status");

                // The UIN property is read and written back unchanged before the compact view
                // settings are applied.
                string uin = SdkU3d.getPropStr("UIN");
                SdkU3d.setPropStr("UIN", uin);
                SdkU3d.setPropStr("COMPACT_URL", "http://update.unisdk.163.com/html/latest_v14.json");
                SdkU3d.ntShowCompactView(false);

				string username = rep.data.readString("username");

				if(!string.IsNullOrEmpty(username))
				{
					// The last username is kept in PlayerPrefs. When a different non-empty
					// username logs in, the Lua-side player data is cleared before the new name is
					// stored; a first login on the device clears nothing.
					if (PlayerPrefs.HasKey("上一次username"))
					{
						string LastTimeUserName = PlayerPrefs.GetString("上一次username");
						if (LastTimeUserName != username)
						{
							//如果两次登录的用户不一样，则清除本地保存的数据
							LuaHelper.ClearPlayerManager();
						}
					}
					PlayerPrefs.SetString("上一次username", username);
					LuaManager.Instance.CallFunction("UILoginModule.isFirstPlayerManager");
				}
				// The enqueue is marshalled to the main thread through Loom; response is a copy of
				// rep that differs only in its URL keys.
				Loom.QueueOnMainThread(() =>{
                    ClientResponse response = new ClientResponse();
					response.httpUrl = "Status";
					response.httpUrl2 = rep.httpUrl;
					response.message = rep.message;
					response.data = rep.data;
					response.status = rep.status;
					// Status 100 delivers the reply under the login path. Any other status, e.g.
					// 101, delivers it under "Status" with the login path kept in httpUrl2, so it
					// reaches whatever handler listens on that key.
					if (rep.status == 100)
					{
						HttpEventHandle.Instance._ClientResponseQueue.Enqueue(rep);
					}
					else
					{
						HttpEventHandle.Instance._ClientResponseQueue.Enqueue(response);
					}
				});
			}
			// Dispose runs on both the error and the success path, after the text has been read.
			www.Dispose();
		}
		private void OnLogoutDone(int code, string msg)

		{
			log(string.Format("CallbackMessage - OnLogoutDone: code={0}, msg={1}", code, msg));
			LogUtil.debug("CallbackMessage" + code + "msg" + msg);
			// Only code 0 has its own log line; other codes do nothing beyond the logs above.
			switch (code)

			{

			case 0:
				{
					LogUtil.debug("登出成功");
					break;

				}

			case 1:

				break;

			case 2:

				break;

            case 12:

                break;
            }

		}

		private void OnLeaveSdk(int code, string msg)

		{

			log(string.Format("CallbackMessage - OnLeaveSdk: code={0}, msg={1}", code, msg));

		}



		private void OnOrderCheck(int code, LitJson.JsonData jsonOrder)

		{

			NtOrderInfo order = NtOrderInfo.FromJsonData(jsonOrder);

			log(string.Format("CallbackMessage - OnOrderCheck: code={0} order={1} status={2}", code, order.orderId, order.orderStatus));

			// Both a confirmed check and a check still in progress count as success here; any
			// other status is logged as failure, and no server validation is started.
			if(order.orderStatus == OrderStatus.OS_SDK_CHECK_OK || order.orderStatus == OrderStatus.OS_SDK_CHECKING)

			{

				log("pay successfully");

			}
			else

			{
				log("pay fail");
			}

		}





		//call this function to do server side order valiation

		private IEnumerator validateMpayResult(NtOrderInfo order)

		{

			log("validateMpayResult");



			WWWForm form = new WWWForm();

			// The validation form is built from SDK properties and the order. The username is
			// composed from UIN, platform and channel name plus a fixed suffix, and is sent both
			// as username and as unum.
			string channel_name = SdkU3d.getFFChannel();

			string username = SdkU3d.getPropStr("UIN") + "@" + SdkU3d.getPlatform() + "." + channel_name + ".win.163.com";

			// A null DEVICE_ID is replaced by "iphone", while an empty string is sent as is.
			string deviceId = SdkU3d.getPropStr("DEVICE_ID") == null ? "iphone" : SdkU3d.getPropStr("DEVICE_ID");

			form.AddField("channel", channel_name);

			form.AddField("platform", SdkU3d.getPlatform());

			form.AddField("app_channel", channel_name + "_appchannel");

			form.AddField("gameid", "g0");

			form.AddField("hostnum", "600");

			form.AddField("userip", "127.0.0.1");

			form.AddField("username", username);

			form.AddField("unum", username);

			form.AddField("aid", "123456789");

			form.AddField("sessionid", SdkU3d.getPropStr("SESSION"));

			form.AddField("devname", deviceId);

			form.AddField("channel_gameid", "g0");

			form.AddField("sn", order.orderId);

			form.AddField("goodsid", order.productId);

			form.AddField("goodsinfo", order.orderDesc);

			form.AddField("goodscount", order.productCount);

			form.AddField("originalmoney", order.productCurrentPrice + "");

			form.AddField("ordermoney", order.productCurrentPrice + "");

			// amount is ten times the product count, e.g. 3 units give 30, independent of the
			// price fields above.
			form.AddField("amount", order.productCount * 10);

			form.AddField("currency", "CNY");

			form.AddField("uinistest", 1);

			// The App Store receipt is attached only when the platform is "ios" and the channel is
			// "app_store".
			if(SdkU3d.getPlatform() == "ios" && channel_name == "app_store")

			{

				form.AddField("receipt-data", order.transactionReceipt);

			}



			string postUrl = "http://203.0.113.10:7660/mp/mpay_result";

			WWW www = new WWW(postUrl, form);

			// Logs the raw form body, decoded as UTF-8, before the response arrives.
			log(Encoding.UTF8.GetString(form.data));

			yield return www;

			string errorRet = string.Empty;

			if(!string.IsNullOrEmpty(www.error))

			{

				errorRet = "WWW error: " + www.error + "content: " + www.text;

				log(errorRet);

			}

			else

			{

				JsonData jsonText = JsonMapper.ToObject(www.text);

				log("validateMpayResult " + www.text);



				// ret is read through ToString and int.Parse, so a JSON number or a numeric string
				// both work; a missing or non-numeric ret throws. Only 1 counts as accepted.
				int ret = int.Parse(jsonText["ret"].ToString());

				if(ret == 1){

					log("jfOrder OK!");

				}

				else

				{

					log("jfOrder fail!");	

				}

			}

		}



		private void OnContinue(int code, string msg)

		{

			log(string.Format("CallbackMessage - OnContinue: code={0}, msg={1}", code, msg));

		}



		private void OnExitView(int code, string msg)
		{
			log(string.Format("CallbackMessage - OnExitView: code={0}, msg={1}", code, msg));
			// The SDK exit runs before Application.Quit, which has no effect in the editor.
			SdkU3d.exit();
			Application.Quit();
		}



		private void OnQueryFriendList(int code, LitJson.JsonData data)

		{

			List<AccountInfo> friendList = AccountInfo.ListFromJsonData(data);



			string s = string.Empty;

			foreach (AccountInfo acc in friendList)

			{

				// Each account becomes one JSON line; the string is rebuilt for every account.
				s += acc.toJsonData().ToJson() + "\n";

			}

			log(string.Format("CallbackMessage - OnQueryFriendList: code={0}, FriendList={1}", code, s));

		}



		private void OnQueryAvailablesInvitees(int code, LitJson.JsonData data)

		{

			List<AccountInfo> friendList = AccountInfo.ListFromJsonData(data);



			string s = string.Empty;

			foreach (AccountInfo acc in friendList)

			{

				s += acc.toJsonData().ToJson() + "\n";

			}

			log(string.Format("CallbackMessage - OnQueryAvailablesInvitees: code={0}, FriendList={1}", code, s));

		}



		private void OnQueryMyAccount(int code, LitJson.JsonData data)

		{

			log(string.Format("CallbackMessage - OnQueryMyAccounts: code={0}, FriendList={1}", code, AccountInfo.fromJsonData(data).toJsonData().ToJson()));

		}



		private void OnApplyFriend(int code, bool result)

		{

			log(string.Format("CallbackMessage - OnApplyFriend: code={0}, msg={1}", code, result));

		}



		private void OnIsDarenUpdated(int code, bool result)

		{

			log(string.Format("CallbackMessage - OnIsDarenUpdated: code={0}, msg={1}", code, result));

		}


		private void OnReceivedNotification(int code, bool result)
		{
			log(string.Format("CallbackMessage - OnReceivedNotification: code={0}, msg={1}", code, result));
		}


		private void OnShare(int code, bool result)
		{
			log(string.Format("CallbackMessage - OnShare: code={0}, msg={1}", code, result));
		}

		private void OnExtendFuncCall(int code, string jsonStr)

		{

			log(string.Format("CallbackMessage - OnExtendFuncCall: code={0}, msg={1}", code, jsonStr));

		}



		private void OnQueryRank(int code, LitJson.JsonData data)

		{

			List<AccountInfo> friendList = AccountInfo.ListFromJsonData(data);



			string s = string.Empty;

			foreach (AccountInfo acc in friendList)

			{

				s += acc.toJsonData().ToJson() + "\n";

			}

			log(string.Format("CallbackMessage - OnQueryRank: code={0}, FriendList={1}", code, s));

		}

		private void OnSuccess(int code, string message)

		{

			log(string.Format("CallbackMessage - OnSuccess: code={0}, message={1}", code, message));
		}

		private void OnFailure(int code, string message)

		{

			log(string.Format("CallbackMessage - OnFailure: code={0}, message={1}", code, message));
		}


		private void OnCodeScannerFinish(int code, string extra)

		{

			log(string.Format("CallbackMessage - OnCodeScannerFinish: code={0}, extra={1}", code, extra));
		}



		/// <summary>
		/// After Debug.Log, SendMessageUpwards delivers setMessage to components on this GameObject
		/// and its ancestors; with the default options Unity logs an error when none of them has
		/// that method.
		/// </summary>
		private void log(string msg)

		{

			Debug.Log(msg);

			SendMessageUpwards("setMessage", msg);

		}

		/**各种消息类型回调**/
		void NT_NOTIFICATION_REGISTER()
        {
            // Each notification method logs its tag twice: once to the console, then again through
            // log with a trailing newline.
            Debug.Log("NT_NOTIFICATION_REGISTER");
			string str = "NT_NOTIFICATION_REGISTER\n";
			log(str);
		}
		void NT_NOTIFICATION_LOGIN()
		{
			
			Debug.Log("NT_NOTIFICATION_LOGIN");
			// The login notification adds the SDK's UIN, USR_NAME and SESSION properties to its
			// text.
			string str = "NT_NOTIFICATION_LOGIN\nUID:"+ SdkU3d.getPropStr("UIN") +
				"\nUserName:" + SdkU3d.getPropStr("USR_NAME") + 
				"\nSession:" + SdkU3d.getPropStr("SESSION") + "\n";

			log(str);
		}
		void NT_NOTIFICATION_LOGOUT()
		{
			Debug.Log("NT_NOTIFICATION_LOGOUT");
			string str = "NT_NOTIFICATION_LOGOUT\n";
			log(str);
		}
		void NT_NOTIFICATION_CLOSE_MANAGERVIEW()
		{
			Debug.Log("NT_NOTIFICATION_CLOSE_MANAGERVIEW");
			string str = "NT_NOTIFICATION_CLOSE_MANAGERVIEW\n";
			log(str);
		}
		void NT_NOTIFICATION_CLOSE_FFVIEW()
		{
			Debug.Log("NT_NOTIFICATION_CLOSE_FFVIEW");
			string str = "NT_NOTIFICATION_CLOSE_FFVIEW\n";
			log(str);
		}
		void NT_NOTIFICATION_CLOSE_PAUSEVIEW()
		{
			Debug.Log("NT_NOTIFICATION_CLOSE_PAUSEVIEWR");
			string str = "NT_NOTIFICATION_CLOSE_PAUSEVIEWR\n";
			log(str);
		}
		void NT_NOTIFICATION_FINISH_INIT()
		{
			Debug.Log("NT_NOTIFICATION_FINISH_INIT");
			string str = "NT_NOTIFICATION_FINISH_INIT\n";
			log(str);
		}
		void NT_NOTIFICATION_FINSIH_SHARE()
		{
            Debug.Log("NT_NOTIFICATION_FINSIH_SHARE");
			string str = "NT_NOTIFICATION_FINSIH_SHARE\n";
			log(str);
		}
    }



	//==============================================

	//

	//		ShareInfo

	//

	//==============================================



	public class ShareInfo {

		public const string SCOPE_TOUSER = "SCOPE_TOUSER";

		public const string SCOPE_MULTIUSER = "SCOPE_MULTIUSER";

		public const string SCOPE_CIRCLE = "SCOPE_CIRCLE";



		public const string TYPE_INVITE = "TYPE_INVITE";

		public const string TYPE_IMAGE = "TYPE_IMAGE";

		public const string TYPE_LINK = "TYPE_LINK";

		public const string TYPE_VIDEO = "TYPE_VIDEO";







		public string shareScope, shareType;

		public string toUser;

		public IList<string> toUserList = new List<string>();



		public string title;

		public string desc;

		public string image;

		public string text;

		public string link;
		public string u3dshareThumb;
		public string u3dShareBitmap;
		public int shareChannel;

		public string shareCommunity;

		public string localImage;
		/// <summary>
		/// The common fields are always written; toUserList is stored as a JSON text string, not as
		/// an array.
		/// </summary>
		public LitJson.JsonData ToJsonData()

		{

			LitJson.JsonData jsonData = new LitJson.JsonData();

			jsonData["toUser"] = toUser;

			jsonData["title"] = title;

			jsonData["desc"] = desc;

			jsonData["image"] = image;

			jsonData["text"] = text;

			jsonData["link"] = link;

			jsonData["toUserList"] = LitJson.JsonMapper.ToJson (toUserList);
			//u3d
			if (Application.platform == RuntimePlatform.Android) {
				jsonData["u3dshareThumb"] = u3dshareThumb;
				jsonData["u3dShareBitmap"] = u3dShareBitmap;
				jsonData["scope"] = shareScope;
				jsonData["type"] = shareType;
                jsonData["shareChannel"] = shareChannel;
            }

            if (Application.platform == RuntimePlatform.IPhonePlayer)

			{

				jsonData["localImage"] = localImage;

				jsonData["shareScope"] = shareScope;

				jsonData["shareType"] = shareType;

				jsonData["shareCommunity"] = shareCommunity;

			}

			return jsonData;

		}
	}

	/// <summary>
	/// Usable only where User32.dll exists, that is on Windows; a call on another platform throws
	/// DllNotFoundException.
	/// </summary>
	class WinMessagebox
	{
		//EntryPoint 说明被调用方法在 DLL 文件中的入口点，即方法名字

		[DllImport("User32.dll", SetLastError = true, CharSet = CharSet.Auto, EntryPoint = "MessageBox", ThrowOnUnmappableChar = true)]

		//返回是int类型，因为windows API 设计返回类型为Int，Windows API帮助文档有说明，若出错再参考帮助文档中入口点返回正确的类型是什么，
		//然后根据相应类型设计。

		//handle 为窗口句柄 为IntPtr类型， message为消息盒子的消息  title为消息盒子的标题   int 为消息盒子的风格类型
		//windows 消息盒子风格常数 有下列几种 MB_ABORTRETRYIGNORE 终止、重试、忽略 ,MB_OK 确定 ，MB_YESNO 是、否 MB_YESNOCANCEL
		//是 否 取消


		public static extern int MessageBox(IntPtr handle, string message, string title, int type);

		//extern 表示方法仅声明不做任何定义
	}
}
