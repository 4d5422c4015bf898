/*
 * Starts three loads at once, the main-menu model assets and two theme music tracks, and calls the
 * end callback after all three report back. Each completion handler sets its own field to null.
 * checkIfAllLoaded goes on only when all three fields are null, and it clears cOnEnd after calling
 * it so that the callback runs at most once.
 */
using Assets.Plugins.Eldemex;

class LogicLoadAllAssetOfMainMenu {

    Callback cOnEnd;

    LogicLoadAllAssetOfModelFlaSimul modelFlaRequest;
    LoadAllAssetsOfModelSongSimul music1;
    LoadAllAssetsOfModelSongSimul music2;

    public LogicLoadAllAssetOfMainMenu(Callback pCallbackOnEnd) {
        cOnEnd = pCallbackOnEnd;
        modelFlaRequest = new LogicLoadAllAssetOfModelFlaSimul(ModelFlaEnum.LIST_MAINMENU);
        modelFlaRequest.startLoading(new Callback(onModelFlaComplete));

        music1 = LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(ModelStoryCheckpointEnum.MUSIC_JSBTHEME, new Callback(onMusic1Complete));
        music2 = LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(ModelStoryCheckpointEnum.MUSIC_JSBTHEME_GUITAR, new Callback(onMusic2Complete));
    }

    private void onModelFlaComplete() {
        modelFlaRequest = null;
        checkIfAllLoaded();
    }

    private void onMusic1Complete() {
        music1 = null;
        checkIfAllLoaded();
    }

    private void onMusic2Complete() {
        music2 = null;
        checkIfAllLoaded();
    }

    private void checkIfAllLoaded() {
        if (modelFlaRequest != null) return;
        if (music1 != null) return;
        if (music2 != null) return;

        if (cOnEnd != null) {
            cOnEnd.call();
        }
        // Cleared after the call so that a later extra completion cannot call it again.
        cOnEnd = null;
    }
}
