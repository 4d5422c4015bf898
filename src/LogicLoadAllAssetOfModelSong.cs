/*
 * Starts an asynchronous load of every asset of a story checkpoint and returns the loader. The
 * caller's callback runs on completion and is skipped when null.
 */
using Newtonsoft.Json;


public class LogicLoadAllAssetOfModelSong
{
    public LogicLoadAllAssetOfModelSong()
    {
    }

    public static LoadAllAssetsOfModelSongSimul LoadAllAssetAsync(ModelStoryCheckpoint modelSong, Callback callbackOnEnd)
    {
        LoadAllAssetsOfModelSongSimul loadingSong = new LoadAllAssetsOfModelSongSimul(modelSong);
        loadingSong.StartLoading(new Callback<Callback>(onComplete, callbackOnEnd));

        return loadingSong;
    }

    static void onComplete(Callback onEnd)
    {
        if (onEnd != null)
        {
            onEnd.call();
        }
    }

}
