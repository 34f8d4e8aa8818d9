/*
 * Base for UI windows, driven by a small state machine. Awake sets Initial. SetUIWhenOpenning
 * moves to Loading, then to Ready once SetUI has filled the view after a zero-second wait on the
 * shared coroutine host. hide sets Disable, show sets Ready, and Release passes through Closing
 * and None before destroying the object. Every assignment to State raises StateChange with the new
 * and old values, and OnUpdate runs only while Ready, so subclasses override the On* hooks rather
 * than Unity's messages.
 */
using System.Collections;

using System.Collections.Generic;



using UnityEngine;



public abstract class BaseUI : MonoBehaviour
{
    public event StateChangedObject StateChange;

    private EnumObjectState _state;

    public EnumObjectState State// UI对象的状态
    {
        get { return _state; }

        // The setter raises the event even when the new value equals the old one.
        set
        {
            EnumObjectState oldState = this._state;
            this._state = value;

            if (this.StateChange != null)
            {
                StateChange(this, _state, oldState);
            }
        }
    }

    #region UI基本行为


    void Start()
    {
        OnStart();
    }

    void Awake()
    {
        this.State = EnumObjectState.Initial;
        OnAwake();
    }

    void Update()
    {
        // Frames before SetUI has finished, or while hidden or closing, skip OnUpdate.
        if (this.State == EnumObjectState.Ready)
            OnUpdate(Time.deltaTime);
    }

    /// <summary>
    /// 释放
    /// </summary>
    public void Release()
    {
        this.State = EnumObjectState.Closing;
        //关闭音乐和音效
        OnCloseUIMusic();
        OnCloseUISound();

        OnRelease();

        this.State = EnumObjectState.None;

        if (this.gameObject != null)
        {
            Resources.UnloadUnusedAssets();
            GameObject.Destroy(this.gameObject);
        }
    }

    protected virtual void OnStart() { }
    protected virtual void OnAwake() { }
    protected virtual void OnUpdate(float deltaTime) { }
    protected virtual void OnRelease() { }

    protected virtual void BaseOnEnable() { }
    protected virtual void BaseOnDisable() { }

    void OnEnable() { }

    #endregion

    /// <summary>
    /// 每次界面显示时重新赋值和加载数据
    /// </summary>
    /// <param name="uiParams"></param>
    protected virtual void SetUI(params object[] uiParams) { }

    /// <summary>
    /// UI窗口打开
    /// </summary>
    /// <param name="uiParams"></param>
    public void SetUIWhenOpenning(params object[] uiParams)
    {
        this.State = EnumObjectState.Loading;
        // The work is queued to the main thread and the coroutine runs on CoroutineController, so
        // it keeps going even if this window's GameObject is inactive.
        Loom.QueueOnMainThread(() =>
        {


            CoroutineController.Instance.StartCoroutine(LoadDataAysn(uiParams));

            //播放UI音效
            OnPlayUISound();
        });

    }

	private IEnumerator LoadDataAysn(params object[] uiParams)
	{
		yield return new WaitForSeconds(0f);
		// If hide or Release changed the state during the wait, SetUI is skipped and this path
		// never sets Ready.
		if (this.State == EnumObjectState.Loading)
		{
			SetUI(uiParams);

			this.State = EnumObjectState.Ready;
		}
	}



	/// <summary>

	/// 设置界面不可见

	/// </summary>

	public void hide()

	{

		this.State = EnumObjectState.Disable;

		this.gameObject.SetActive(false);
	}



	/// <summary>

	/// 设置界面可见

	/// </summary>

	public void show()

	{

		if (this.gameObject != null)

		{

			this.gameObject.SetActive(true);

			this.State = EnumObjectState.Ready;

			// Requires a parent transform; the window takes the sibling index of the parent's last
			// child, which moves it to the end and draws it above its siblings.
			LayerGUI = this.gameObject.transform.parent.gameObject;
			int num = CoroutineController.Instance.SetLayerBestTop(LayerGUI);
			transform.SetSiblingIndex(num);
		}

	}

	/// <summary>

	/// 移除窗口

	/// </summary>

	public void RemoveUI()

	{

		// UIManager looks the window up by this GameObject's name.
		Singleton<UIManager>.Instance.CloseUI(this.name);

	}

	#region UI音效音乐播放

	/// <summary>

	/// 播放UI音乐

	/// </summary>

	protected virtual void OnPlayUIMusic()

	{

	}



	/// <summary>

	/// 关闭UI音乐

	/// </summary>

	protected virtual void OnCloseUIMusic()

	{

	}



	/// <summary>

	/// 播放UI音效

	/// </summary>

	protected virtual void OnPlayUISound()

	{

	}



	/// <summary>

	/// 关闭UI音效

	/// </summary>

	protected virtual void OnCloseUISound()

	{

	}



	#endregion

	private GameObject LayerGUI;
}
