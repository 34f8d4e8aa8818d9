/*
 * Singleton MonoBehaviour that hosts shared UI helpers and their coroutines. At Awake it loads a
 * gray and a normal material for toggling images. It also loads sprites from StreamingAssets,
 * clamps item counts and reads the active toggle's name. SetLayerBestTop reports the topmost
 * sibling index, which BaseUI.show uses to bring a window to the front.
 */
using UnityEngine;




using System.Collections;

using System.Collections.Generic;





using UnityEngine.UI;

public class CoroutineController : SingletonMono<CoroutineController>
{
    #region 2D图片灰色材质
    private Material gray;
    private Material normal;

    protected override void Awake()
    {
        base.Awake();
        // If either material is missing from Resources, the matching method below does nothing.
        gray = Resources.Load("Material/UIButtonGray") as Material;
        normal = Resources.Load("Material/UIButtonNormal") as Material;
    }
    /// <summary>
    /// 为Item赋值
    /// </summary>
    /// <param name="DataCount">item数量</param>
    /// <param name="MaxItemCount">最大item数量</param>
    /// <returns></returns>
    public int GetItemCount(int DataCount, int MaxItemCount)
    {
        int count = 0;
        // Returns the smaller value: (5, 8) gives 5 and (12, 8) gives 8; a negative count is
        // returned unchanged.
        if (DataCount < MaxItemCount)
        {
            count = DataCount;
        }
        else if (DataCount >= MaxItemCount)
        {
            count = MaxItemCount;
        }
        return count;
    }
    public void ChangeImage(Image img, string path)
    {
        // The path is appended directly, so it must start with a separator, e.g. "/icons/a.png".
        path = "file://" + Application.streamingAssetsPath + path;
        StartCoroutine(GetImage(img, path));
    }

    IEnumerator GetImage(Image img, string url)
    {

        WWW www = new WWW(url);

        yield return www;

        // On a load error the image is left as it was.
        if (string.IsNullOrEmpty(www.error))
        {
            Texture2D texture = www.texture;
            // A pivot of (0,0) is the bottom-left corner; SetNativeSize then sizes the Image to
            // the texture's pixel size.
            Sprite sprit = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
            img.sprite = sprit;
            img.SetNativeSize();
        }


    }

	/// <summary>

	/// 适用于2D的图片置灰方法

	/// </summary>

	/// <param name="img"></param>

	public void ImageGray(Image img)
    {

        if (gray != null)

        {

            img.material = gray;

        }

    }
    public void ImageNormal(Image img)
    {

        if (normal != null)

        {

            img.material = normal;

        }

    }
	#endregion
	/// <summary>
	/// 获取启用的Toggle的name
	/// </summary>
	/// <param name="TabGroup"></param>
	/// <returns></returns>
	public string GetToggleName(ToggleGroup TabGroup)
	{
		string toggleName = string.Empty;
		var toggles = TabGroup.ActiveToggles();
		// If several toggles are on, the last one wins; if none is on, the result is an empty
		// string.
		foreach (var toggle in toggles)
		{
			if (toggle.isOn)
			{
				toggleName = toggle.name;
			}
		}
		return toggleName;

	}

	/// <summary>
	/// 层级置顶
	/// </summary>
	/// <param name="UIobj"></param>
	public int SetLayerBestTop(GameObject UIobj)
	{
		int count = 0;
		// The result is the last child's sibling index, normally childCount - 1 (4 children give
		// 3), or 0 for a parent with no children.
		var PanChild = UIobj.transform.childCount - 1;
		if(PanChild >= 0)
		{
			Transform trans = UIobj.transform.GetChild(PanChild);
			count = trans.transform.GetSiblingIndex();
		}
	  
		return count;
		
	}
}
