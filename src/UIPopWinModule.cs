/*
 * Shows a message in a pop-up raised to the PopWindow layer and runs one of two stored actions
 * when it closes. SetUI reads the message, the OK action and the cancel action by position. OnOk
 * and OnCancel both go through Close, which clears both actions and removes the window before
 * calling the chosen one.
 */
using System;
using UnityEngine.UI;

/// <summary>
/// 弹窗界面：参数为（消息，确定回调，取消回调）
/// </summary>
public class UIPopWinModule : BaseUI
{
    private Text MessageLabel;
    private Action onOk;
    private Action onCancel;

    protected override void OnAwake()
    {
        MessageLabel = DisplayUtil.GetChildComponent<Text>(gameObject, "MessageLabel");
    }

    protected override void SetUI(params object[] uiParams)
    {
        Singleton<UIManager>.Instance.LayerChange(gameObject, EnumLayer.PopWindow);
        if (uiParams == null)
        {
            return;
        }
        if (uiParams.Length > 0 && MessageLabel != null)
        {
            MessageLabel.text = uiParams[0] as string;
        }
        // Missing or non-Action entries leave the callback null, so that button only closes the
        // window.
        onOk = uiParams.Length > 1 ? uiParams[1] as Action : null;
        onCancel = uiParams.Length > 2 ? uiParams[2] as Action : null;
    }

    /// <summary>
    /// 确定按钮
    /// </summary>
    public void OnOk()
    {
        Close(onOk);
    }

    /// <summary>
    /// 取消按钮
    /// </summary>
    public void OnCancel()
    {
        Close(onCancel);
    }

    private void Close(Action callback)
    {
        onOk = null;
        onCancel = null;
        RemoveUI();
        if (callback != null)
        {
            callback();
        }
    }
}
