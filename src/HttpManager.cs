/*
 * Sends POST requests to paths relative to HttpURL.BASE_URL from a coroutine and routes each reply
 * through HttpEventHandle's queue on the main thread. POSTRequest skips a call whose path matches
 * the one still in flight. POST waits for BASE_URL, builds the form, and on failure queues a
 * network popup. Otherwise it builds a ClientResponse from the body, the parsed JSON and its
 * "Status" and enqueues it.
 */
using UnityEngine;
using fastJSON;
using System.Collections.Generic;
using System.Collections;
using XLua;

public class HttpManager : SingletonMono<HttpManager>
{
    private bool isSendingRequest;
    private string oldUrl=string.Empty;

    private bool isConnect = true;


    public void POSTRequest(string url, Dictionary<string, string> param = null, string _token = "")
    {
        //器灵控制连接无网弹窗处理操作
        {
            // oldUrl clears only when a request completes, so repeating the same path while it is
            // pending is dropped. Sending "/a", "/b", "/a" sends all three.
            if (oldUrl == url)
            {
                isConnect = false;
            }
            oldUrl = url;
        }
        if (isConnect)
        {
            StartCoroutine(POST(url, param, _token));
        }
        isConnect = true;
    }

    IEnumerator POST(string url, Dictionary<string, string> param, string _token = "")
    {
        // Checked once per frame, so requests made before SelectHttpUrl wait rather than fail.
        while (string.IsNullOrEmpty(HttpURL.BASE_URL))
        {
            yield return null;
        }
        string headUrl = url;

        isSendingRequest = true;

        // "/role/SignOut" is sent to BASE_URL + "/role/SignOut", while headUrl keeps the relative
        // path that handlers are keyed by.
        url = HttpURL.BASE_URL + url;

        string strdata = "WWWForm....";
        WWWForm form = new WWWForm();
        if (param != null)
        {
            {
                // The token is added to the caller's dictionary, so reusing that dictionary with a
                // token makes Add throw on the duplicate key.
                if (_token != string.Empty)
                {
                    param.Add("Token", _token);
                }
            }

            foreach (KeyValuePair<string, string> item in param)
            {
                form.AddField(item.Key, item.Value);
                // The token value is logged as "***".
                strdata = strdata + item.Key + ":" + (item.Key == "Token" ? "***" : item.Value);
            }
            LogUtil.debug(strdata);
        }
        else
        {
            form.AddField("Token", _token);
        }
        LogUtil.debug("请求的url:" + url + "请求的参数：" + strdata);
        WWW www = new WWW(url, form);
        yield return www;        

        isSendingRequest = false;
        oldUrl = string.Empty;

        if (www.error != null)
        {
            LogUtil.debug("error is :" + www.error);

            //弹窗提示当前网络不可用
            Loom.QueueOnMainThread(() =>
            {
                GameController.popwin.ShowProgram1("当前网络不可用，请检查手机设置是否打开WIFI或移动网络!",null);
            });
            isConnect = true;
            oldUrl = string.Empty;
        }
        else
        {
            LogUtil.debug(url + "返回数据\n" + www.text);
            ClientResponse cr = new ClientResponse();
			cr.httpUrl=headUrl;
            cr.message = www.text;
            // A body that is not a JSON object gives null data.
            cr.data = JSON.Parse(www.text) as Dictionary<string, object>;
            cr.status = JSONUtil.readInt(cr.data, "Status");

            Loom.QueueOnMainThread(() =>
            {
                ClientResponse cr1 = new ClientResponse();
                // A non-100 status is routed to the "Status" handler, with the path in httpUrl2. A
                // status of 100 reaches the handler keyed by the path.
                cr1.httpUrl ="Status";
                //将请求的连接添加进去
                cr1.httpUrl2= cr.httpUrl;
                cr1.message = cr.message;
                cr1.data = cr.data;
                cr1.status = cr.status;
                if (cr.status == 100)
                {
                    HttpEventHandle.Instance._ClientResponseQueue.Enqueue(cr);
                }
                else
                {
                    HttpEventHandle.Instance._ClientResponseQueue.Enqueue(cr1);
                }

            });
            isConnect = true;
            oldUrl = string.Empty;
        }
        www.Dispose();

    }





}
