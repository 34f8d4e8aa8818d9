/*
 * Login UI panel; when enabled it moves to the Scene layer, and its other hooks do nothing.
 */
using UnityEngine;

///<summary>
///登录的UI对象
///</summary>
public class UILoginModule : BaseUI
{



    void Awake()
    {

    }

    protected override void SetUI(params object[] uiParams)
    {

    }


    void OnEnable()
    {
        Singleton<UIManager>.Instance.LayerChange(this.gameObject, EnumLayer.Scene);
    }

    void OnDisable()
    {
        
    }

}
