/*
 * Maps each command code to a single response handler: AddNetResponse replaces any earlier handler
 * for the code and ignores null, and GetNetCommandAction reports whether a handler is registered.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 长连接（网关服务器）消息的监听，按命令号注册
/// </summary>
public class SocketEventHandle : Singleton<SocketEventHandle>
{
    private Dictionary<int, Action<ClientResponse>> _responseDic = new Dictionary<int, Action<ClientResponse>>();

    public bool GetNetCommandAction(int cmdCode)
    {
        return _responseDic.ContainsKey(cmdCode);
    }

    public void AddNetResponse(int cmdCode, Action<ClientResponse> action)
    {
        if (action == null)
        {
            return;
        }
        _responseDic[cmdCode] = action;
    }
}
