/*
 * Routes ClientResponse objects to handlers registered by string key. Awake publishes the
 * component as Instance, which the HTTP senders use to enqueue. Update drains the queue each
 * frame. CallNetResponse picks a handler by response.httpUrl, runs it, then passes headCode and
 * message on to LuaController.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using XLua;


public class HttpEventHandle : MonoBehaviour
{

    private static HttpEventHandle _Instance;

    private Dictionary<string, Delegate> _responseDic = null;

    public Queue<ClientResponse> _ClientResponseQueue = new Queue<ClientResponse>();
    public HttpEventHandle()
    {
        _responseDic = new Dictionary<string, Delegate>();
    }

    public static HttpEventHandle Instance
    {
        get { return _Instance; }
    }

    void Awake()
    {
        // Instance stays null until this component's Awake has run, so enqueuing before then
        // fails.
        _Instance = this;

    }

    void Update()
    {
        while (_ClientResponseQueue.Count > 0)
        {
            lock (this._ClientResponseQueue)
            {
                ClientResponse cr = _ClientResponseQueue.Dequeue();
                CallNetResponse(cr);
            }
        }
    }


    public bool GetNetCommandAction(string cmdCode)
    {
        if (_responseDic.ContainsKey(cmdCode))
        {
            return true;
        }
        return false;
    }

    public void RemoveNetResponse(string cmdCode)
    {
        if (_responseDic.ContainsKey(cmdCode))
        {
            _responseDic.Remove(cmdCode);
        }
    }


    public void AddNetResponse(string cmdCode, Action<ClientResponse> action)
    {
        if (action == null)
        {
            return;
        }

        if (_responseDic != null)
        {
            // The indexer replaces any handler already stored under the same key. A null action
            // was rejected above.
            _responseDic[cmdCode] = action;
        }
    }
    /// <summary>
    /// 调用http代理
    /// </summary>
    public bool CallNetResponse(ClientResponse response)
    {
        if (response == null)
        {
            return false;
        }

        string requestCode = response.httpUrl;

        Delegate action = null; ;
        // A response with no matching key is dropped, returns false and never reaches Lua.
        if (_responseDic.TryGetValue(requestCode, out action) == true)
        {
            Action<ClientResponse> responseFun = (Action<ClientResponse>)action;
            //执行lua的函数回调，将返回的值保存在lua中，通过项目名、请求的url、等
            responseFun(response);
            LuaController.instance().CallMsgLuaFunction(response.headCode,response.message);
            return true;
        }
        return false;
    }
}
