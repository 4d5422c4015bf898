/*
 * Static entry point that loads every asset of a ModelFla list and then calls a callback, handing
 * the work to either the simultaneous or the queued loader. It can also report whether all assets
 * of such a list are already loaded.
 */
using UnityEngine;

public class LogicLoadAllAssetOfModelFla
{
    private static float timeAtStart;

    private static int numRequest;

    /// <summary>
    /// When true, LogicLoadAllAssetOfModelFlaSimul is used; when false,
    /// LogicLoadAllAssetOfModelFlaQueued. It starts true.
    /// </summary>
    private static bool simul = true;

    public LogicLoadAllAssetOfModelFla()
    {
    }

    public static void loadAllBundleAsync(ModelMap modelMap, Callback callbackOnEnd)
    {
        timeAtStart = Time.time;
        loadAllBundleAsync(modelMap.flasToLoad, callbackOnEnd);
        numRequest++;
    }

    public static void loadAllBundleAsync(Assets.Plugins.Eldemex.ModelFla[] loadingQueue, Callback callbackOnEnd)
    {
        // A null or empty list completes synchronously, before this method returns.
        if (loadingQueue == null || loadingQueue.Length == 0)
        {
            callbackOnEnd.call();
            return;
        }
        timeAtStart = Time.time;
        if (simul)
        {
            LogicLoadAllAssetOfModelFlaSimul logicLoadAllAssetOfModelFlaSimul = new LogicLoadAllAssetOfModelFlaSimul(loadingQueue);
            // The end callback is wrapped so that onComplete can tolerate a null callbackOnEnd
            // when loading finishes.
            logicLoadAllAssetOfModelFlaSimul.startLoading(new Callback<Callback>(onComplete, callbackOnEnd));
        }
        else
        {
            LogicLoadAllAssetOfModelFlaQueued logicLoadAllAssetOfModelFlaQueued = new LogicLoadAllAssetOfModelFlaQueued(loadingQueue);
            logicLoadAllAssetOfModelFlaQueued.startLoading(new Callback<Callback>(onComplete, callbackOnEnd));
        }
    }

    private static void onComplete(Callback onEnd)
    {
        if (onEnd != null)
        {
            onEnd.call();
        }
    }

    public static bool isAllAssetLoaded(Assets.Plugins.Eldemex.ModelFla[] flas)
    {
        // A null or empty list counts as fully loaded; otherwise the first MetaFla that is not
        // fully loaded makes the result false.
        if (flas == null)
        {
            return true;
        }
        if (flas.Length == 0)
        {
            return true;
        }
        for (int i = 0; i < flas.Length; i++)
        {
            Assets.Plugins.Eldemex.ModelFla modelFla = flas[i];
            MetaFla metaFlaFromModel = EldemexFlashManager.instance.metaFlaGroup.getMetaFlaFromModel(modelFla);
            if (!metaFlaFromModel.isAllAssetsLoaded())
            {
                return false;
            }
        }
        return true;
    }
}
