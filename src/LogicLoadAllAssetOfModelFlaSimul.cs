/*
 * Starts preloading every ModelFla at once and counts completions down, calling the end callback a
 * single time when the count reaches zero. Each load is wrapped in a request object that remembers
 * its callback, so CancelLoading can detach every pending request and drop the end callback.
 */
using System.Collections.Generic;

public class LogicLoadAllAssetOfModelFlaSimul
{
    private Assets.Plugins.Eldemex.ModelFla[] loadingQueue;

    /// <summary>
    /// The number of loads still outstanding; it is set to the list length in startLoading and
    /// decremented on each completion.
    /// </summary>
    private int bundleToLoad;

    private Callback callbackOnEnd;

    /// <summary>
    /// Holds one request per started load for CancelLoading; it is set to null after completion.
    /// </summary>
    private List<LogicLoadAllAssetForModelMapSimulRequest> requestList;

    public bool loadAllSimul;

    public LogicLoadAllAssetOfModelFlaSimul(ModelMap pModelMap)
    {
        loadingQueue = pModelMap.flasToLoad;
        requestList = new List<LogicLoadAllAssetForModelMapSimulRequest>(loadingQueue.Length);
    }

    public LogicLoadAllAssetOfModelFlaSimul(Assets.Plugins.Eldemex.ModelFla[] pLoadingQueue)
    {
        loadingQueue = pLoadingQueue;
        requestList = new List<LogicLoadAllAssetForModelMapSimulRequest>(loadingQueue.Length);
    }

    public void startLoading(Callback pCallbackOnEnd)
    {
        callbackOnEnd = pCallbackOnEnd;
        bundleToLoad = loadingQueue.Length;
        if (isLoadingComplete())
        {
            // An empty list has nothing to wait for, so it ends at once.
            onBundleLoaded();
        }
        else
        {
            loadAllBundle();
        }
    }

    public void CancelLoading()
    {
        // Clearing the end callback means no later completion can reach callbackOnEnd.
        callbackOnEnd = null;
        loadingQueue = null;
        bundleToLoad = 0;
        if (requestList != null)
        {
            int count = requestList.Count;
            for (int i = 0; i < count; i++)
            {
                LogicLoadAllAssetForModelMapSimulRequest logicLoadAllAssetForModelMapSimulRequest = requestList[i];
                logicLoadAllAssetForModelMapSimulRequest.CancelLoading();
            }
        }
    }

    private void loadAllBundle()
    {
        for (int i = 0; i < loadingQueue.Length; i++)
        {
            Assets.Plugins.Eldemex.ModelFla pModelFla = loadingQueue[i];
            LogicLoadAllAssetForModelMapSimulRequest logicLoadAllAssetForModelMapSimulRequest = new LogicLoadAllAssetForModelMapSimulRequest(pModelFla);
            requestList.Add(logicLoadAllAssetForModelMapSimulRequest);
            // With two entries the count is 2: the first completion brings it to 1, and the second
            // brings it to 0 and fires the end callback.
            logicLoadAllAssetForModelMapSimulRequest.startLoading(new Callback(onBundleLoaded));
        }
    }

    private void onBundleLoaded()
    {
        // Completion order does not matter; only the count is tracked.
        bundleToLoad--;
        if (isLoadingComplete())
        {
            requestList.Clear();
            requestList = null;
            if (callbackOnEnd != null)
            {
                callbackOnEnd.call();
            }
            // Cleared after the call so that a further completion cannot invoke it a second time.
            callbackOnEnd = null;
        }
    }

    public bool isLoadingComplete()
    {
        return bundleToLoad <= 0;
    }
}
/// <summary>
/// One pending preload of a single ModelFla. It keeps the callback it gave to preloadAll so that
/// cancelPreload can be given the same one.
/// </summary>
internal class LogicLoadAllAssetForModelMapSimulRequest
{
    public Assets.Plugins.Eldemex.ModelFla modelFla;

    public Callback onEnd;

    public LogicLoadAllAssetForModelMapSimulRequest(Assets.Plugins.Eldemex.ModelFla pModelFla)
    {
        modelFla = pModelFla;
    }

    public void startLoading(Callback pCallback)
    {
        onEnd = pCallback;
        MetaFla metaFlaFromModel = EldemexFlashManager.instance.metaFlaGroup.getMetaFlaFromModel(modelFla);
        metaFlaFromModel.preloadAll(pCallback);
    }

    public void CancelLoading()
    {
        MetaFla metaFlaFromModel = EldemexFlashManager.instance.metaFlaGroup.getMetaFlaFromModel(modelFla);
        metaFlaFromModel.cancelPreload(onEnd);
        onEnd = null;
    }
}
