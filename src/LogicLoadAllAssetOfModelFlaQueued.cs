/*
 * Loads the assets of each ModelFla one after another. Each preloadAll completion calls
 * loadNextBundleInQueue, which starts the next entry until the index passes the end and
 * callbackOnEnd fires. With three entries, entry 0 loads, its callback starts entry 1, then entry
 * 2, and then index 3 ends the chain.
 */
using UnityEngine;

public class LogicLoadAllAssetOfModelFlaQueued
{
    private Assets.Plugins.Eldemex.ModelFla[] loadingQueue;

    private int index;

    private Callback callbackOnEnd;

    private Assets.Plugins.Eldemex.ModelFla modelFlaPending;

    private AssetBundle assetBundlePending;

    public bool loadAllSimul;

    public LogicLoadAllAssetOfModelFlaQueued(ModelMap pModelMap)
    {
        loadingQueue = pModelMap.flasToLoad;
    }

    public LogicLoadAllAssetOfModelFlaQueued(Assets.Plugins.Eldemex.ModelFla[] pLoadingQueue)
    {
        loadingQueue = pLoadingQueue;
    }

    public void startLoading(Callback pCallbackOnEnd)
    {
        callbackOnEnd = pCallbackOnEnd;
        index = 0;
        loadNextBundleInQueue();
    }

    private void loadNextBundleInQueue()
    {
        // An empty queue goes straight to the end callback.
        if (!isLoadingComplete())
        {
            modelFlaPending = loadingQueue[index];
            // The index is advanced before loading, so the completion callback that comes back
            // here picks the next entry.
            index++;
            loadBundle();
        }
        else if (callbackOnEnd != null)
        {
            callbackOnEnd.call();
        }
    }

    private void loadBundle()
    {
        MetaFla metaFlaFromModel = EldemexFlashManager.instance.metaFlaGroup.getMetaFlaFromModel(modelFlaPending);
        metaFlaFromModel.preloadAll(new Callback(loadNextBundleInQueue));
    }

    private bool isLoadingComplete()
    {
        return index >= loadingQueue.Length;
    }
}
