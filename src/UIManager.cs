/*
 * Opens, caches, reparents and closes UI prefabs under named layers of the scene Canvas. OpenUI
 * marks a name as pending in namelist and reuses an already open object when it can. Otherwise it
 * loads the prefab from Resources or an asset bundle, as loadtype selects. InstantiateWindow then
 * builds the object, attaches a C# or Lua UI component, registers it in dicOpenUI and hands it its
 * open parameters. Parameters that arrive while a load is pending wait in OpenUIdata and are
 * merged in. CloseUI lets the component release itself, and StateHandle drops the entry once it
 * sees the Closing state.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager : Singleton<UIManager>
{
    /// <summary>
    /// 已经打开的UI列表
    /// </summary>
    private Dictionary<string, GameObject> dicOpenUI;
    /// <summary>
    /// Parameters from OpenUI calls made while the same name was still loading, keyed by UI name;
    /// InstantiateWindow consumes and removes them when it shows the UI.
    /// </summary>
    private Dictionary<string, object[]> OpenUIdata;

    /// <summary>
    /// 等待生成的界面
    /// </summary>
    private List<string> namelist;

    /// <summary>
    /// 是否是刘海屏
    /// </summary>
    public bool isHaveLiuHaiSceen = false;

    #region Object
    /// <summary>
    /// Keyed by bundle id in InstantiateWindow but looked up by the lowercased UI name in CloseUI,
    /// so an entry is found on close only when those two strings match.
    /// </summary>
    public Dictionary<string, AssetBundleInfo> assetBundleMap = new Dictionary<string, AssetBundleInfo>();

    /// <summary>
    /// 场景层
    /// </summary>
    GameObject Layer_Scene;
    /// <summary>
    /// 游戏层
    /// </summary>
    GameObject Layer_Game;
    /// <summary>
    /// 界面层
    /// </summary>
    GameObject Layer_GUI;
    /// <summary>
    /// 特效层
    /// </summary>
    GameObject Layer_Effect;
    /// <summary>
    /// 弹窗层
    /// </summary>
    GameObject Layer_PopWindow;
    /// 快捷指令层
    GameObject Layer_KeyWindow;
    #endregion

    /// <summary>
    /// L_Resource loads synchronously from Resources/Prefabs/GUI and L_AssetBundle loads
    /// asynchronously through LoaderManager; for any other value OpenUI loads nothing.
    /// </summary>
    public EnumLoadType loadtype;
    
    public UIManager()
    {
        dicOpenUI = new Dictionary<string, GameObject>();
        OpenUIdata = new Dictionary<string, object[]>();
        namelist = new List<string>();

        // GameObject.Find returns only an active object named Canvas; without it every layer stays
        // null, so InstantiateWindow never parents or registers windows and LayerChange does
        // nothing.
        GameObject canvas = GameObject.Find("Canvas");
        if(canvas != null)
        {
            Layer_Scene = DisplayUtil.GetChild(canvas.gameObject, "Scene");
            Layer_Game = DisplayUtil.GetChild(canvas.gameObject, "Game");
            Layer_GUI = DisplayUtil.GetChild(canvas.gameObject, "GUI");
            Layer_Effect = DisplayUtil.GetChild(canvas.gameObject, "Effect");
            Layer_PopWindow = DisplayUtil.GetChild(canvas.gameObject, "PopWindow");
            Layer_KeyWindow = DisplayUtil.GetChild(canvas.gameObject, "KeyWindow");
        }
    }

    
    #region UI
    /// <summary>
    /// 获得UI
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    /// <returns></returns>
    public T GetUI<T>(string name) where T : BaseUI
    {
        // Yields null when the name is not open or the object lacks a T component.
        GameObject go = GetUIGameObject(name);
        if (go != null)
            return go.GetComponent<T>();
        return null;
    }

    public GameObject GetUIGameObject(string name)
    {
        GameObject go = null;
        // TryGetValue leaves go null for an unknown name, and an entry whose object was destroyed
        // also compares equal to null under Unity's overloaded operator.
        dicOpenUI.TryGetValue(name, out go);
      
        return go;
    }

    /// <summary>
    /// 打开UI
    /// </summary>
    /// <param name="name"></param>
    /// <param name="isShow"></param>
    public void OpenUI(string name , bool isShow)
    {
        // The null literal binds to the params array itself, so uiParams arrives as null rather
        // than as an array holding one null.
        OpenUI( name, isShow, null);
    }

    public void OpenUI(string name, bool isShow, params object[] uiParams)
    {
        OpenUI( false,  name,  isShow, uiParams);
    }
    
    /// <summary>
    /// Other UIs are closed only when this name has to be loaded; if it is already open, OpenUI
    /// returns before reaching CloseUIAll.
    /// </summary>
    public void OpenUICloseOther(string name, bool isShow)
    {
        OpenUI(true, name, isShow, null);
    }

    public void OpenUI(bool isCloseOtherUI, string name, bool isShow, params object[] uiParams)
    {
        // A name in namelist is still loading: non-null parameters replace any earlier stash and
        // wait for InstantiateWindow, while null parameters fall through to the checks below.
        if (namelist.Contains(name))
        {
            if (uiParams != null)
            {
                OpenUIdata[name] = uiParams;
                return;
            }
        }
        else
        {
            namelist.Add(name);
        }

        //已经打开
        GameObject uiObj = null;
        if (dicOpenUI.TryGetValue(name, out uiObj))
        {
            // The object was destroyed outside this manager, so the stale entry is dropped and the
            // UI is loaded again below.
            if(uiObj == null)
            {
                dicOpenUI.Remove(name);
            }
            else
            {
                // UIs with a matching Lua script carry a LuaBaseUI; others carry a C# BaseUI
                // subclass.
                bool isLuaName = LuaFileUtils.Instance.FindLuaScript(name);

                BaseUI ui = null;
                if (isLuaName)
                {
                    ui = uiObj.GetComponent<LuaBaseUI>();
                }
                else
                {
                    ui = uiObj.GetComponent<BaseUI>();
                }

                if (ui != null)
                {
                    // Only a disabled UI is reactivated and given the new parameters; one already
                    // showing is left as it is, and the call just clears the pending mark.
                    if (ui.State == EnumObjectState.Disable)
                    {
                        uiObj.SetActive(true);
                        ui.State = EnumObjectState.Ready;

                        // In UGUI later siblings draw over earlier ones, so the index
                        // SetLayerBestTop returns decides where the reopened window falls in the
                        // GUI layer's draw order.
                        int index = SingletonMono<CoroutineController>.Instance.SetLayerBestTop(Layer_GUI);
                        uiObj.transform.SetSiblingIndex(index);

                        ui.SetUIWhenOpenning(uiParams);
                    }

                    if (namelist.Contains(name))
                    {
                        namelist.Remove(name);
                    }

                    return;
                }
                else
                {
                    // An object without its UI component is closed here and then loaded afresh
                    // below.
                    CloseUI(name);
                }
            }
        }

        if (isCloseOtherUI)
        {
            CloseUIAll();
        }

        string prefabPath = "Prefabs/GUI/" + name;
        UIInfoData uiInfoData = new UIInfoData(isShow, uiParams);

        if (loadtype == EnumLoadType.L_Resource)
        {
            AssetBundleInfo bundleInfo = new AssetBundleInfo(name, name, 2, prefabPath);
            // Clearing first puts the UIInfoData at index 0, which is where InstantiateWindow
            // reads it back.
            bundleInfo.assetParams.Clear();
            bundleInfo.assetParams.Add(uiInfoData);

            InstantiateWindow(bundleInfo);
        }
        else if (loadtype == EnumLoadType.L_AssetBundle)
        {
            try
            {
                // Bundle ids are looked up lowercased, but info.name is reset to the caller's
                // spelling so dicOpenUI and the instantiated object keep that name.
                string uiName = name.ToLower();//小写查找

                ResourceInfo info = ResourceManager.getInfoById(uiName);
                if (info != null)
                {
                    info.name = name;
                    info.assetParams.Clear();
                    info.assetParams.Add(uiInfoData);

                    // Loading is asynchronous: onConfigCompleteHandler calls InstantiateWindow
                    // when the bundle is ready, and until then the name stays in namelist.
                    LoaderManager.instance().loadInfo(info, onConfigCompleteHandler);
                }
                else
                {
                    // With no resource entry the pending mark is dropped and nothing opens.
                    namelist.Remove(name);
                }
            }
            catch (System.Exception error)
            {
                LogUtil.error("ResourceOpenUI Exception: " + error.ToString() + name);
            }
        }
    }

    private void onConfigCompleteHandler(ResourceInfo info)
    {
        InstantiateWindow(info);
    }

    public void InstantiateWindow(AssetBundleInfo info)
    {
        if (info != null)
        {
            List<object> paramList = info.assetParams;
            UIInfoData uiConfig = null;
            if (paramList != null && paramList.Count > 0)
            {
                uiConfig = (UIInfoData)paramList[0];
            }
            // Without a UIInfoData every pending name is cleared, not just this one.
            if (uiConfig == null)
            {
                namelist.Clear();
                return;
            }

            // Stops a second load for a name that finished opening in the meantime.
            if (GetUIGameObject(info.name) != null)
            {
                if (namelist.Contains(info.name))
                    namelist.Remove(info.name);
                LogUtil.warn(info.name + "exist !!!");
                return;
            }

            string uiName = info.name;
            Object obj = null;
            GameObject uiObj = null;

            if (loadtype == EnumLoadType.L_Resource)
            {
                obj = Resources.Load("Prefabs/GUI/" + uiName);
                if (obj != null)
                    uiObj = Object.Instantiate(obj) as GameObject;
            }
            else if (loadtype == EnumLoadType.L_AssetBundle)
            {
                GameObject window = null;

                // The prefab is loaded by the bundle id, not by the display name kept in
                // info.name.
                window = info.assetBundle.LoadAsset<GameObject>(info.id);
                uiObj = Object.Instantiate(window) as GameObject;

                assetBundleMap[info.id] = info;
            }

            // A failed load only clears the pending mark; nothing is registered.
            if (uiObj == null)
            {
                namelist.Remove(uiName);
                return;
            }

            // Layout, registration in dicOpenUI and removal from namelist all happen only when a
            // GUI layer exists.
            if (Layer_GUI != null)
            {
                uiObj.transform.SetParent(Layer_GUI.transform);
                uiObj.transform.localPosition = Vector3.zero;
                uiObj.transform.localScale = Vector3.one;
                // Zero offsets make the RectTransform cover exactly its anchor area within the GUI
                // layer.
                uiObj.GetComponent<RectTransform>().offsetMin = Vector2.zero;
                uiObj.GetComponent<RectTransform>().offsetMax = Vector2.zero;


                // Instantiate appends "(Clone)" to the name; restoring the plain name matters
                // because StateHandle removes the dictionary entry by the component's object name.
                uiObj.name = uiName;
                uiObj.SetActive(uiConfig.IsShow);


                LiuHaiSceenAdaptiveObj(uiObj);
                // A component already on the prefab is used; otherwise one is added, LuaBaseUI
                // when a Lua script matches, else the type that Type.GetType finds under the UI
                // name.
                BaseUI ui = uiObj.GetComponent<BaseUI>();


                System.Type type = System.Type.GetType(uiName);
                bool isLuaName = LuaFileUtils.Instance.FindLuaScript(uiName);
                if (ui == null)
                {                  
                    if (isLuaName)
                        ui = uiObj.AddComponent<LuaBaseUI>();
                    else
                        ui = uiObj.AddComponent(type) as BaseUI;
                }
                
                if (!dicOpenUI.ContainsKey(uiName))
                {
                    dicOpenUI.Add(uiName, uiObj);
                }


               
                namelist.Remove(uiName);
                if (ui != null && uiConfig.IsShow)
                {

                    // Queued parameters go after those of the first request, so a first call with
                    // (a, b) and a later call with (c) give SetUIWhenOpenning(a, b, c).
                    if (OpenUIdata.ContainsKey(uiName))
                    {
                        if (uiConfig.UIParams != null)
                        {
                            object[] nobj = new object[uiConfig.UIParams.Length + OpenUIdata[uiName].Length];
                            uiConfig.UIParams.CopyTo(nobj, 0);
                            OpenUIdata[uiName].CopyTo(nobj, uiConfig.UIParams.Length);
                            ui.SetUIWhenOpenning(nobj);
                        }
                        else
                        {
                            ui.SetUIWhenOpenning(OpenUIdata[uiName]);
                        }

                        // Stashed parameters are consumed only when the UI is shown; for a hidden
                        // UI they stay in OpenUIdata.
                        OpenUIdata.Remove(uiName);
                    }
                    else
                    {
                        ui.SetUIWhenOpenning(uiConfig.UIParams);
                    }
                }

                if (ui != null && !uiConfig.IsShow)
                {
                    // Marking a hidden UI Disable lets a later OpenUI take the reactivate branch
                    // and pass its parameters then.
                    ui.State = EnumObjectState.Disable;
                }
            }
        }
    }


    //刘海屏偏移适配
    public void LiuHaiSceenAdaptiveObj(GameObject obj)
    {
        LogUtil.debug("LiuHaiSceenAdaptiveObj:");
        // Without the notch flag, objects keep their prefab layout.
        if (!isHaveLiuHaiSceen)
            return;

        if (obj != null)
        {
            LogUtil.debug("偏移测试:"+ obj.name);
            List<GameObject> topObjs = DisplayUtil.GetChildsWithEnd(obj, "_TopPanel");
            List<GameObject> bottomObjs = DisplayUtil.GetChildsWithEnd(obj, "_BottomPanel");

            // _TopPanel children have their top edge lowered by 44 units and _BottomPanel children
            // their bottom edge raised by 44, so offsetMax.y 0 becomes -44 and offsetMin.y 0
            // becomes 44.
            for (int k = 0; k < topObjs.Count; k++)
            {               
                Utils.rect(topObjs[k].transform).offsetMax = new Vector2(Utils.rect(topObjs[k].transform).offsetMax.x, Utils.rect(topObjs[k].transform).offsetMax.y - 44f);
            }

            for (int j = 0; j < bottomObjs.Count; j++)
            {
                Utils.rect(bottomObjs[j].transform).offsetMin = new Vector2(Utils.rect(bottomObjs[j].transform).offsetMin.x, Utils.rect(bottomObjs[j].transform).offsetMin.y + 44f);
            }
        }
    }



    /// <summary>
    /// 关闭除某个面板外的所有面板
    /// </summary>
    public void CloseUIAllAndBao(string name)
    {
        if (dicOpenUI != null && dicOpenUI.Count > 0)
        {
            // CloseUI can remove entries from dicOpenUI, and changing a Dictionary while
            // enumerating it throws, so the keys are copied first.
            Dictionary<string, GameObject> keyValues = new Dictionary<string, GameObject>();

            foreach (KeyValuePair<string, GameObject> pair in dicOpenUI)
            {
                keyValues.Add(pair.Key, pair.Value);
            }
            foreach (string uiname in keyValues.Keys)
            {
                if (uiname!=name)
                {
                    CloseUI(uiname);
                }               
            }
        }
    }

    /// <summary>
    /// 关闭所有面板
    /// </summary>
    public void CloseUIAll()
    {
        if (dicOpenUI != null && dicOpenUI.Count > 0)
        {
            // Same snapshot as in CloseUIAllAndBao, here with no name spared.
            Dictionary<string, GameObject> keyValues = new Dictionary<string, GameObject>();

            foreach (KeyValuePair<string, GameObject> pair in dicOpenUI)
            {
                keyValues.Add(pair.Key, pair.Value);
            }
            foreach (string uiname in keyValues.Keys)
            {
                Debug.Log(uiname);
                CloseUI(uiname);
            }
        }
    }


    /// <summary>
    /// 关闭UI
    /// </summary>
    /// <param name="name"></param>
    public void CloseUI(string name)
    {
        GameObject uiObj = GetUIGameObject(name);
        // A missing or destroyed object only has its entry removed.
        if (uiObj == null)
        {
            dicOpenUI.Remove(name);
            return;
        }


        bool isLuaName = LuaFileUtils.Instance.FindLuaScript(name);

        BaseUI ui = null;
        if (isLuaName)
        {
            ui = uiObj.GetComponent<LuaBaseUI>();
        }
        else
        {
            ui = uiObj.GetComponent<BaseUI>();
        }


        // With no UI component the object is destroyed at once; otherwise the entry stays until
        // the component reports Closing to StateHandle.
        if (ui == null)
        {           
            GameObject.Destroy(uiObj);
            dicOpenUI.Remove(name);
        }
        else
        {
            // Subscribing before Release lets StateHandle see a Closing change even if Release
            // raises it immediately.
            ui.StateChange += StateHandle;
            ui.Release();           
        }


        // Unload(false) frees the bundle while keeping objects already instantiated from it, and
        // both flags are reset so it counts as neither loaded nor loading.
        string uiName = name.ToLower();
        if(assetBundleMap.ContainsKey(uiName))
        {            
            AssetBundleInfo info = assetBundleMap[uiName];

            info.isLoaded = false;
            info.isLoading = false;

            info.assetBundle.Unload(false);
        }
    }

    public void StateHandle(object send, EnumObjectState newState, EnumObjectState oldState)
    {
        if (newState == EnumObjectState.Closing)
        {
            // The sender's name is its GameObject's name, set to the UI name in InstantiateWindow;
            // unsubscribing here means each CloseUI's handler runs for only one Closing event.
            BaseUI ui = send as BaseUI;

            dicOpenUI.Remove(ui.name);
            ui.StateChange -= StateHandle;
        }
    }

    #endregion

    #region Layer

    /// <summary>
    /// 层级修改
    /// </summary>
    /// <param name="uiObj"></param>
    /// <param name="layerType"></param>
    public void LayerChange(GameObject uiObj,EnumLayer layerType)
    {
        if (uiObj != null)
        {
            // A missing layer leaves the parent unchanged; SetParent with one argument keeps the
            // object's world position.
            switch (layerType)
            {
                case EnumLayer.Scene:
                    if (Layer_Scene != null)
                    {
                        uiObj.transform.SetParent(Layer_Scene.transform);
                    }
                    break;
                case EnumLayer.Game:
                    if (Layer_Game != null)
                    {
                        uiObj.transform.SetParent(Layer_Game.transform);
                    }
                    break;
                case EnumLayer.GUI:
                    if (Layer_GUI != null)
                    {
                        uiObj.transform.SetParent(Layer_GUI.transform);
                    }
                    break;
                case EnumLayer.Effect:
                    if (Layer_Effect != null)
                    {
                        uiObj.transform.SetParent(Layer_Effect.transform);
                    }
                    break;
                case EnumLayer.PopWindow:
                    if (Layer_PopWindow != null)
                    {
                        uiObj.transform.SetParent(Layer_PopWindow.transform);
                    }
                    break;
                case EnumLayer.KeyWindow:
                    if (Layer_KeyWindow != null)
                    {
                        uiObj.transform.SetParent(Layer_KeyWindow.transform);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 获得层对象
    /// </summary>
    /// <param name="layerType"></param>
    /// <returns></returns>
    public GameObject GetLayerObj(EnumLayer layerType)
    {
        // Returns null for a layer not found under the Canvas or for a value outside these cases.
        switch (layerType)
        {
            case EnumLayer.Scene:
                return Layer_Scene;
            case EnumLayer.Game:
                return Layer_Game;
            case EnumLayer.GUI:
                return Layer_GUI;
            case EnumLayer.Effect:
                return Layer_Effect;
            case EnumLayer.PopWindow:
                return Layer_PopWindow;
            case EnumLayer.KeyWindow:
                return Layer_KeyWindow;
            default :
              return  null;
        }      
    }

    #endregion
}
