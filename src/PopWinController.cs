/*
 * Opens UIPopWinModule through UIManager with a three-element parameter array of message, OK
 * action and cancel action; the one-button form passes null for cancel.
 */
using System;

/// <summary>
/// 弹窗Controller对象：通过UIManager打开UIPopWinModule
/// </summary>
public class PopWinController : Controller
{
    /// <summary>
    /// 单按钮弹窗
    /// </summary>
    public void ShowProgram1(string message, Action onOk)
    {
        Singleton<UIManager>.Instance.OpenUI("UIPopWinModule", true, new object[] { message, onOk, null });
    }

    /// <summary>
    /// 确定/取消弹窗
    /// </summary>
    public void ShowProgram2(string message, Action onOk, Action onCancel)
    {
        Singleton<UIManager>.Instance.OpenUI("UIPopWinModule", true, new object[] { message, onOk, onCancel });
    }
}
