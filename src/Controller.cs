/*
 * Registers handlers for socket commands by integer code and for HTTP responses by string key. A
 * key already reported as registered is logged as an error with this controller's type name, and
 * the first handler is kept.
 */
using System;







/// <summary>

/// 服务端回调基类

/// </summary>

public class Controller
{
    public virtual void AddGateServerListener(int cmdCode, Action<ClientResponse> cmd)

    {

		if (SocketEventHandle.Instance.GetNetCommandAction(cmdCode))

        {

			LogUtil.error("命令重复注册：" + cmdCode+"___"+this.GetType().Name);

            return;

        }

		SocketEventHandle.Instance.AddNetResponse(cmdCode, cmd);

    }
    public virtual void AddHttpServerListener(string cmdCode, Action<ClientResponse> cmd)
    {
        if (HttpEventHandle.Instance.GetNetCommandAction(cmdCode))
        {
			LogUtil.error("命令重复注册：" + cmdCode + "___" + this.GetType().Name);
			return;
        }
        HttpEventHandle.Instance.AddNetResponse(cmdCode, cmd);
    }
}
