/*
 * Collects resource infos, and on CreateEnd hands each one that is neither loaded nor loading to
 * LoaderManager, counting callbacks down. When the count reaches zero, or in the next frame
 * through Loom when nothing needed loading, mCollectAssets is rebuilt from the infos now loaded
 * and the handler receives the bag.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 资源包：加入资源后CreateEnd统一加载，全部完成后触发一次mLoadedCompleteHandler
/// </summary>
public class ResourceBag
{
    public Action<ResourceBag> mLoadedCompleteHandler;
    //已加载的资源
    public List<ResourceInfo> mCollectAssets = new List<ResourceInfo>();
    private List<ResourceInfo> resources = new List<ResourceInfo>();

    public void addResource(ResourceInfo info, int count)
    {
        resources.Add(info);
    }

    public void CreateEnd()
    {
        // Infos still loading for another bag are skipped, so this bag doesn't wait for them; they
        // appear in mCollectAssets only if they are loaded by the time this bag finishes.
        List<ResourceInfo> toLoad = resources.FindAll(r => !r.isLoaded && !r.isLoading);
        if (toLoad.Count == 0)
        {
            Loom.QueueOnMainThread(OnAllLoaded);
            return;
        }
        int left = toLoad.Count;
        foreach (ResourceInfo info in toLoad)
        {
            LoaderManager.instance().loadInfo(info, loaded =>
            {
                // Every callback runs on the main thread through Loom, so the shared counter is
                // decremented without a lock.
                left--;
                if (left == 0)
                {
                    OnAllLoaded();
                }
            });
        }
    }

    private void OnAllLoaded()
    {
        // Includes infos loaded earlier or by other bags, and leaves out any whose load failed.
        mCollectAssets = resources.FindAll(r => r.isLoaded);
        if (mLoadedCompleteHandler != null)
        {
            mLoadedCompleteHandler(this);
        }
    }
}
