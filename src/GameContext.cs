/*
 * Holds the static project mode that chooses where assets come from. For Domestic, baseAssetURL
 * returns a local directory path; for any other mode it returns a remote URL. assetRegisterURL is
 * a fixed relative path.
 */
using System;
/**
 * 上下文，包含着所有游戏服务。
 * 所有方法必须是静态方法。
 */

public class GameContext
{
    /// <summary>
    /// Until SetEnumProjectUrl is called, this holds the enum's default value.
    /// </summary>
    private static EnumProjectUrl projectLoad;//0为本地 1为远程
    public GameContext()
    {
    }

    public static void SetEnumProjectUrl(EnumProjectUrl _projectLoad)
    {
        projectLoad = _projectLoad;
    }
    
    /// <summary>
    /// 基本资源路径
    /// </summary>
    public static String baseAssetURL
    {
        get
        {
            if(projectLoad == EnumProjectUrl.Domestic)
            {
                return "D:\\GIT\\Simulator_UI\\AssetBundle\\DoAndroid\\";
            }
            return "http://resource.develop.welrenia.com/S01_TianDaoMoNiQi_CS_data/DoAndroid/";
        }
    }
    /// <summary>
    /// 资源清单
    /// </summary>
    public static String assetRegisterURL
    {
        get { return "config/Q_AssetRegisterData.json"; }
    }


   
}
