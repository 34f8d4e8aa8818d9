/*
 * Loading indicator that spins its LoadingAnimation child while shown and keeps the panel on the
 * KeyWindow layer.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 加载hudui
/// </summary>
public class UILoadUIModule : BaseUI
{
    private Transform LoadingImage;
    private Tweener tweer;

    void Awake()
    {
        LoadingImage = DisplayUtil.GetChildComponent<Transform>(gameObject, "LoadingAnimation");
        // Adds 240 degrees every 0.4 s at constant speed and loops forever; Incremental stacks
        // each loop onto the last, so it keeps turning.
        tweer = LoadingImage.DOLocalRotate(new Vector3(0, 0, 240), 0.4f, RotateMode.Fast).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
    }

    protected override void SetUI(params object[] uiParams)
    {
        Singleton<UIManager>.Instance.LayerChange(this.gameObject, EnumLayer.KeyWindow);
    }

    void OnDisable()
    {
        BaseOnDisable();
        tweer.Pause();
    }

    void OnEnable()
    {
        tweer.Play();
        Singleton<UIManager>.Instance.LayerChange(this.gameObject, EnumLayer.KeyWindow);
    }

}
