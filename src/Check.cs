/*
 * Builds lowercase hex MD5 digests of UTF-8 text and a Unix timestamp in whole seconds. encodPwd
 * hashes a password twice, and each pass appends the uppercase MD5 of a fixed key before hashing.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public class Check : MonoBehaviour
{
    void Awake()
    { 
        
    }

	public static string GetMD5(string msg)
	{
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] data = System.Text.Encoding.UTF8.GetBytes(msg);
		byte[] md5result = md5.ComputeHash(data, 0,data.Length);
		md5.Clear();
		
		string str= "";
		for(int i = 0;i<md5result.Length;i++)
		{
			// Each byte becomes two hex digits, so 0x0a gives "0a" and the 16 bytes yield 32
			// characters.
			str+=System.Convert.ToString(md5result[i],16).PadLeft(2,'0');
		}
		
		str = str.PadLeft(32,'0');
		return str;
	}
	
	//时间戳，精确到秒
	public static string GetTimeStamp()
	{
		return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
	}
	
	public static string encodPwd(string pwd)
	{
		return md5Encrypt(md5Encrypt(pwd));
	}
	
	public static string md5Encrypt(string str)
	{
		string key = "PASSWORD_SALT_PLACEHOLDER";
		string ek = GetMD5(key).ToUpper();
		return GetMD5(str+ek).ToLower();
	}
}
