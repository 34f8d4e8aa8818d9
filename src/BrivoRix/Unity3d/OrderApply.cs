/*
 * Requests a payment order from a remote HTTP service and returns the outcome as a Payment. apply
 * posts uid, goods_name and price as a form and signs a canonical request string with HMAC-SHA1
 * keyed by ApiKey. It sends the signature and timestamp as headers, then reads the order id from
 * the JSON reply. NtProduct is a separate product record.
 */
using UnityEngine;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System;
using System.IO;
using LitJson;
using System.Collections.Generic;

namespace BrivoRix.Unity3d
{
	/// <summary>
	/// Product data. The four-argument constructor leaves sdkPids null, and neither constructor
	/// sets payChannel.
	/// </summary>
	public class NtProduct
	{
		public string id;
		public string name;
		public float price;
		public int eRatio;
		public Dictionary<String,string> sdkPids;
		public string payChannel;
		public NtProduct(string pId, string pName, float pPrice, int _eRatio)
		{
			id = pId;
			name = pName;
			price = pPrice;
			eRatio = _eRatio;
		}

		public NtProduct(string pId, string pName, float pPrice, int _eRatio, Dictionary<string, string> _sdkPids)
		{
			id = pId;
			name = pName;
			price = pPrice;
			eRatio = _eRatio;
			sdkPids = _sdkPids;
		}
		
	}
	
	public class OrderApply : MonoBehaviour
	{
		public OrderApply()
        {
        }
        static readonly String GameId = "YOUR_GAME_ID";
		static readonly String ApiKey = "YOUR_API_KEY";
		static readonly String ApplyOrderUrl = "https://service.payments.example/mpay/games/"+GameId+"/orders";

        /// <summary>
        /// Returns the raw 20-byte HMAC-SHA1 digest of the UTF-8 input, keyed with the UTF-8 key;
        /// apply Base64-encodes it.
        /// </summary>
        private static byte[] HmacSha1Sign(string key, string input)
        {
            HMACSHA1 myHmacSha1 = new HMACSHA1(Encoding.GetEncoding("utf-8").GetBytes(key));
            byte[] buffer = Encoding.GetEncoding("utf-8").GetBytes(input);
            MemoryStream inputStream = new MemoryStream(buffer);
            byte[] result = myHmacSha1.ComputeHash(inputStream);
            return result;
        }

        /// <summary>
        /// Whole seconds since 1970-01-01 UTC, truncated to int.
        /// </summary>
        private static int CurrentTimestamp()
        {
            int timeSra = (int)(DateTime.Now.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds;
            return timeSra;
        }

        public static Payment apply(String uid, String goods_name,String price)
        {
            WWWForm form = new WWWForm();
            form.AddField("uid", uid);
            form.AddField("goods_name",goods_name);
            form.AddField("price", price);
            

			Dictionary<String,String> parmasMap = new Dictionary<string,string>();
			parmasMap.Add("uid", uid);
			parmasMap.Add("goods_name", goods_name);
			parmasMap.Add("price",price);

			// Joins the pairs as key=value with '&' between them, e.g.
			// uid=7&goods_name=gem&price=6, using the raw values as given.
			StringBuilder Params = new StringBuilder();
			int paramCount = 0;
            
			foreach (String key in parmasMap.Keys)
			{
				if (paramCount > 0)
				{
					Params.AppendFormat("&{0}={1}", key, parmasMap[key]);
				} else
				{
					Params.AppendFormat("{0}={1}", key, parmasMap[key]);
				}
				paramCount++;
			}

			int currTime = CurrentTimestamp();
            // The string to sign is method, timestamp, parameters and path, separated by newlines.
            // The same currTime goes into X-Mpay-Timestamp so both sides can rebuild it.
            string unSignStr = "POST\n" + currTime + "\n" + Params.ToString() + "\n" + "/mpay/games/"+GameId+"/orders";
            string sign = Convert.ToBase64String(HmacSha1Sign(ApiKey, unSignStr));
            Hashtable header = new Hashtable();
            header.Add("Content-Type","application/x-www-form-urlencoded; charset=utf-8");
            header.Add("Authorization", "MPAY :"+sign);
            header.Add("X-Mpay-Timestamp", string.Empty + currTime);

            
            
            WWW www = new WWW(ApplyOrderUrl, form.data,header);
            // Spins until the request finishes, so apply returns only after the reply or error is
            // in.
            while(!www.isDone){}
			Payment pay = new Payment();
			// On success, order_id comes from the "id" field of the reply's "order" object.
			if (www.error == null)
			{
				String result = www.text;
				JsonData rJson = JsonMapper.ToObject(result);
				JsonData orderJson = rJson["order"];
				pay.success = true;
				pay.order_id = (string)orderJson["id"];
			} else {
				pay.success = false;
				pay.error_msg = www.error;
			}
			return pay;
        }
    }

	/// <summary>
	/// Outcome of apply: success with order_id, or failure with error_msg copied from the request
	/// error.
	/// </summary>
	public class Payment
	{
		public bool success;
		public String order_id;
		public String error_msg;
	}
}
