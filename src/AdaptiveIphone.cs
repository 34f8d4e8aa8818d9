/*
 * Resizes a UI RectTransform for tall or notched screens. AndroidScreenAdaptive insets the cached
 * rect by 46 units at top and bottom. SceenAdaptionResotion widens every direct child to the
 * device aspect ratio at a fixed height of 1280. Both need Start to have cached _rect first.
 */
using UnityEngine;


using UnityEngine.UI;



public class AdaptiveIphone : MonoBehaviour {



    private RectTransform _rect;



    private float screenWidth = 720f;



    private float screenHeight = 1280f;



    // Use this for initialization

    void Start()

    {

     _rect = GetComponent<RectTransform>();

    }








    public void AndroidScreenAdaptive(bool isNotchEnable)

    {





        if (isNotchEnable)

        {

            _rect.offsetMin = new Vector2(0, 46);

            _rect.offsetMax = new Vector2(0, -46);

        }



    }





    public void SceenAdaptionResotion()

    {



        float realWidth = Screen.width;

        float realHeight = Screen.height;

        // This width keeps the real aspect ratio at height 1280; for a 1080x2340 screen it is
        // 1280*1080/2340 ≈ 590.8.
        float screenAdaptionWidth = (screenHeight * realWidth) / realHeight;



        for (int i = 0; i < transform.childCount; i++)

        {

            Transform tran = transform.GetChild(i);

            tran.GetComponent<RectTransform>().sizeDelta = new Vector2(screenAdaptionWidth, screenHeight);

        }





    }











}
