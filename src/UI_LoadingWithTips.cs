/*
 * Shows a loading screen with rotating tips while every asset bundle of a map loads, then calls
 * the completion callback once. The constructor saves the GUI fade colour and fades out, then
 * after 1000 ms retargets the animation to frame 30 to open the screen. Every 4000 ms a check
 * either finishes the load or starts a new request. close restores the saved colour, animates back
 * to frame 1, then calls its callback and destroys the screen. Static helpers unload the main-menu
 * assets when no menu UI is alive.
 */
using Assets.Plugins.Eldemex;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;
using UnityEngine;

class UI_LoadingWithTips : UIBase {

    public LogicGotoFrame logicGoto;
    public ViewTipsRotation viewTips;

    private Color color;

    private ModelMap modelMap;
    private Callback callbackOnComplete;
    /// <summary>
    /// Set by close, so the delayed open cannot reopen a screen that is closing.
    /// </summary>
    private bool isClosing;
    private LogicLoadAllAssetOfMap loadingRequest;
    /// <summary>
    /// Both the loader callback and failCheck can report completion, so this flag keeps
    /// callbackOnComplete to one call.
    /// </summary>
    private bool hasCompleteLoading;

    public UI_LoadingWithTips(ModelMap modelMap, Callback pCallbackOnComplete) : base(ModelFlashAnimationEnum.UI_LOADING_WITH_TIPS) {
        logicGoto = new LogicGotoFrame(1, visual);
        renderComponent.animView.gotoAndStop(1);

        addComponent(logicGoto);

        this.modelMap = modelMap;
        this.callbackOnComplete = pCallbackOnComplete;
        this.viewTips = new ViewTipsRotation(this, mcTips);

        // The colour is captured before fading out, so close can restore it.
        color = FadeGUI.getInstance().gui.color;
        FadeGUI.getInstance().FadeToNothing(15, null);
        CallbackTimerEffect.addWaitCallFctToActor(this, open, 1000);

        startLoadingRequestWithTimeout();
    }

    private void onCompleteLoadingAllAssetsOfMap() {
        if (hasCompleteLoading) return;
        hasCompleteLoading = true;

        if (callbackOnComplete != null) {
            callbackOnComplete.call();
        }
        callbackOnComplete = null;
    }

    private void startLoadingRequestWithTimeout() {
        // With no map, nothing loads and callbackOnComplete is never called.
        if (modelMap == null) return;
        loadingRequest = LogicLoadAllAssetOfMap.loadAllBundleAsync(modelMap, new Callback(onCompleteLoadingAllAssetsOfMap));
        CallbackTimerEffect.addWaitCallFctToActor(this, failCheck, 4000);
    }

    private void failCheck() {
        // If the assets are loaded but the callback never arrived, completion runs here. Otherwise
        // a new request replaces loadingRequest and another check is scheduled.
        if (loadingRequest.isAllAssetLoaded()) {
            onCompleteLoadingAllAssetsOfMap();
        }else {
            startLoadingRequestWithTimeout();
        }
    }

    private void open() {
        if (isClosing) return;
        logicGoto.frame = 30;
    }

    

    public void close(Callback c) {
        isClosing = true;
        FadeGUI.getInstance().FadeTo(15, color, null);
        // If the screen is still on frame 1, for example closed before the 1000 ms open, the
        // callback and destroy run immediately.
        if (logicGoto.frame == 1) {
            callAndDestroy(c);
            return;
        }

        logicGoto.frame = 1;
        logicGoto.callbackOnReach = new Callback<Callback>(callAndDestroy, c);
    }

    private void callAndDestroy(Callback c) {
        if (c != null) {
            c.call();
        }
        destroy();
    }

    public MovieClip mcTips {
        get {
            return (MovieClip)visual.getChildByName("mcTips");
        }
    }

    public static void unloadModelFla(ModelFla modelFla) {
        AssetManager.UnloadAssetBundle(modelFla.getAssetBundlePath());
        MainGame.instance.bzkMgr.metaFlaGroup.unloadFla(modelFla);
    }

    public static void unloadAllMainMenuUI() {
        // The unloading is skipped entirely while any of the three menu UIs has an instance.
        if (UIBase.manager.hasInstanceOf(typeof(UI_MainMenuBase))) return;
        if (UIBase.manager.hasInstanceOf(typeof(UI_Practice))) return;
        if (UIBase.manager.hasInstanceOf(typeof(UI_MainMenu_StorySelect))) return;


        unloadModelFla(ModelFlaEnum.JSB_INTERFACES_MAINMENU);
        unloadModelFla(ModelFlaEnum.JSB_INTERFACES_MAINMENUPROGRESS);
        unloadModelFla(ModelFlaEnum.JSB_INTERFACES_MAINMENUSTORYSELECTCHAPTER);
        unloadModelFla(ModelFlaEnum.JSB_INTERFACES_ALBUMS);
        unloadModelFla(ModelFlaEnum.JSB_INTERFACES_CREDITSPARTY);
    }

    public static LogicLoadAllAssetOfMainMenu loadMainMenuAssets(Callback callback) {

        return new LogicLoadAllAssetOfMainMenu(callback);
    }
}
