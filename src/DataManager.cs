/*
 * Collects JSON config files into a shared resource bag, loads them, then indexes each loaded
 * asset by its id. The expected order is AddConfigResource for each name, then load(). load()
 * hooks a completion handler and calls CreateEnd. The handler fills the dictionary, sets isLoaded
 * and raises onConfigLoadComplete, after which getStringByConfigId can return entries. Clear
 * disposes and drops every stored resource but leaves isLoaded set.
 */
using System;
using XLua;

using System.Collections.Generic;

public class DataManager
{

    private static DataManager _Instance;
    /// <summary>
    /// Fetched during field initialization, so the bag is obtained as soon as the first instance is
    /// built.
    /// </summary>
    public ResourceBag configBag = ResourceManager.getResourceBag("config");

    private Dictionary<string, ResourceInfo> dicConfig = new Dictionary<string, ResourceInfo>();
    private bool isLoaded;

    public Action onConfigLoadComplete;
    public DataManager()
    {
        isLoaded = false;
    }

    public static DataManager GetInstance()
    {
        if (_Instance == null)
        {
            _Instance = new DataManager();
        }
        return _Instance;
    }

    public void Clear()
    {
        foreach (ResourceInfo item in dicConfig.Values)
        {
            item.dispose();
        }
        dicConfig.Clear();

    }

    public void AddConfigResource(string name)
    {
        // The name fills both of the first two arguments and the path, so "item" becomes
        // "config/item.json".
        JSONInfo ri = new JSONInfo(name, name, 1, "config/" + name + ".json");
        configBag.addResource(ri, 1);
    }

    public void load()
    {
        configBag.mLoadedCompleteHandler += onLoadedCompleteHandler;
        configBag.CreateEnd();
    }
   
    private void onLoadedCompleteHandler(ResourceBag bag)
    {

        // The handler detaches itself, so each load() subscription is handled once.
        configBag.mLoadedCompleteHandler -= onLoadedCompleteHandler;
        List<ResourceInfo> tempList = bag.mCollectAssets;

        for (int i = 0; i < tempList.Count; i++)
        {
            // Removing first lets a later asset with an id already present replace the stored one,
            // instead of Add throwing on the duplicate key.
            if (dicConfig.ContainsKey(tempList[i].id))
            {
                dicConfig.Remove(tempList[i].id);
            }
            dicConfig.Add(tempList[i].id, tempList[i]);
        }

        isLoaded = true;
        try {
        }catch(Exception ex)
        {
            LogUtil.info("配置文件加载错误！！"+ ex);
            throw;
        }

        if(onConfigLoadComplete!=null)
            onConfigLoadComplete();
    }

    void InitConfig()
    {
    }



    public ResourceInfo getStringByConfigId(string configId)
    {
        // Before the load handler has run, every lookup logs an error and returns null, even for
        // ids that will exist later.
        if (this.isLoaded)
        {
            if (dicConfig.ContainsKey(configId))
            {

                return dicConfig[configId];
            }
            LogUtil.error(configId + "配置文件不存在");
            return null;
        }
        else
        {
            LogUtil.error(configId + "配置文件加载失败");
            return null;
        }
    }
}
