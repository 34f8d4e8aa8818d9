/*
 * On start, makes the canvas scaler match height fully when the canvas rect is shorter than 635
 * units; otherwise the scaler keeps its configured setting.
 */
using UnityEngine;


using UnityEngine.UI;



/// <summary>

/// 设置适应手机高度的屏幕

/// </summary>

public class AdaptiveScreen : MonoBehaviour {



    // Use this for initialization

    void Start()

    {

        RectTransform canvaRect = GetComponent<RectTransform>();

        if (canvaRect.rect.height < 635)

        {

            CanvasScaler canvaScal = GetComponent<CanvasScaler>();

            canvaScal.matchWidthOrHeight = 1;

        }

    }

}
