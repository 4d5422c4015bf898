/// <summary>
/// Loads a map's assets in two phases: first the map's fla bundles, then the audio of every song
/// the map lists. The songs load side by side and each one reports to onSongLoaded. That method
/// checks everything again through isAllAssetLoaded and, guarded by isEndCalled, calls
/// callbackOnEnd once. loadAllBundleAsync sets the callback before calling startLoading, which is
/// the order required.
/// </summary>
class LogicLoadAllAssetOfMap {

    float timeAtStart;
    public Callback callbackOnEnd;
    bool isEndCalled;

    ModelMap modelMap;

    public LogicLoadAllAssetOfMap(ModelMap modelMap) {
        this.modelMap = modelMap;

    }

    public void startLoading() {
        timeAtStart = UnityEngine.Time.time;
        // Reset here so that calling startLoading again can lead to a new end callback.
        isEndCalled = false;
        loadAllFla();
    }

    private void loadAllFla() {
        // The callback's argument is captured here, but onLoadFlaComplete reads the callbackOnEnd
        // field instead, so set the field before loading starts.
        LogicLoadAllAssetOfModelFla.loadAllBundleAsync(modelMap, new Callback<Callback>(this.onLoadFlaComplete, this.callbackOnEnd));
    }

    private void onLoadFlaComplete(Callback onEnd) {
        ModelStoryCheckpoint[] a = this.modelMap.getSongsToLoad();
        // A map with no songs goes straight to the completion check.
        if (a.Length <= 0) {
            onSongLoaded();
            return;
        }
        for (int i = 0; i < a.Length; i++) {

            ModelStoryCheckpoint om1 = a[i];
            LogicLoadMetaSongAudioOfModelSong logicLoadMetaSongAudioOfModelSong = new LogicLoadMetaSongAudioOfModelSong(om1);
            logicLoadMetaSongAudioOfModelSong.StartLoading(new Callback(this.onSongLoaded));
        }
    }

    private void onSongLoaded() {
        // Each song reports separately; only the first call that sees everything loaded goes on,
        // so callbackOnEnd is invoked once.
        if (isEndCalled || !isAllAssetLoaded()) {
            return;
        }
        isEndCalled = true;
        if (this.callbackOnEnd != null) {
            this.callbackOnEnd.call();
        }
    }

    public bool isAllAssetLoaded() {
        // Fla bundles are checked before songs, so a song that finishes early does not end the
        // load while bundles are still missing.
        if (!LogicLoadAllAssetOfModelFla.isAllAssetLoaded(this.modelMap.flasToLoad)) {
            return false;
        }
        ModelStoryCheckpoint[] a = this.modelMap.getSongsToLoad();
        for (int i = 0; i < a.Length; i++) {
            ModelStoryCheckpoint om1 = a[i];
            if (!om1.isAssetsLoaded()) {
                return false;
            }
        }
        return true;
    }

    public static LogicLoadAllAssetOfMap loadAllBundleAsync(ModelMap modelMap, Callback callbackOnEnd) {
        LogicLoadAllAssetOfMap logicLoadMapAsset = new LogicLoadAllAssetOfMap(modelMap);
        logicLoadMapAsset.callbackOnEnd = callbackOnEnd;
        logicLoadMapAsset.startLoading();
        return logicLoadMapAsset;
    }
}
