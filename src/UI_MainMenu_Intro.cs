/*
 * Plays the title intro animation and then hands over to the main menu. The animation waits on
 * frame 1 until the music asset is loaded. Frame callbacks start an intro sound loop at 70,
 * trigger small beats every 29 frames from 96 to 241, start the main music at FRAME_MUSIC (300)
 * and stop the loop at 305. Once the music plays, its beats make the background dance. A new
 * player joining or any button press before frame 300 is ignored, except in debug builds where it
 * jumps to the music. After that point it destroys the intro and creates the main menu.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

class UI_MainMenu_Intro : UIBase {
    

    public LogicMap_Music logicMusic;
    public JukeboxSfxComponent sfxLoop;
    public ViewLogoDance viewLogo;

    /// JSB STUFF
    public MovieClip startTextMc {
        get {
            return (MovieClip)visual.getChildByName("startTextMc");
        }
    }

    public MovieClip startMc {
        get {
            return (MovieClip)startTextMc.getChildByName("startMc");
        }
    }

    public MovieClip triangleRoseMc {
        get {
            return (MovieClip)visual.getChildByName("triangleRoseMc");
        }
    }

    public MovieClip noteBlueMc {
        get {
            return (MovieClip)visual.getChildByName("noteBlueMc");
        }
    }

    public MovieClip logoMc {
        get {
            return (MovieClip)visual.getChildByName("logoMc");
        }
    }

    public MovieClip versionMc {
        get {
            return (MovieClip)visual.getChildByName("versionMc");
        }
    }
    public TextField versionTxt {
        get {
            return (TextField)versionMc.getChildByName("versionTxt");
        }
    }

    /// <summary>
    /// isIntroDone treats every frame from this one onward as the end of the intro.
    /// </summary>
    const int FRAME_MUSIC = 300;

    private UI_MainMenu_Intro() : base(ModelFlashAnimationEnum.UI_INTRO_02_PRINOMEX) {
        logicMusic = LogicMap_Music.create(UI_MainMenuBase.getMusicToPlay(), new Callback(onBeat));
        viewLogo = new ViewLogoDance(this, logoMc);

        // Not looping, so the animation stops at its end instead of replaying the frame callbacks.
        renderComponent.animView.isLooping = false;
        renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(startIntroLoop), 70);
        renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(startBigMusic), FRAME_MUSIC);
        renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(stopIntroLoop), 305);

        // These fire on exact frames, 29 apart, to match the intro loop's beat.
        renderComponent.animView.addCallbackOnFrame(new Callback(onBeatSmall), 96);
        renderComponent.animView.addCallbackOnFrame(new Callback(onBeatSmall), 125);
        renderComponent.animView.addCallbackOnFrame(new Callback(onBeatSmall), 154);
        renderComponent.animView.addCallbackOnFrame(new Callback(onBeatSmall), 183);
        renderComponent.animView.addCallbackOnFrame(new Callback(onBeatSmall), 212);
        renderComponent.animView.addCallbackOnFrame(new Callback(onBeatSmall), 241);

        // Stays on frame 1 until checkForLoading sees the music asset loaded.
        renderComponent.animView.gotoAndStop(1);

        UI_Background.show();

        ViewStartText vsd = new ViewStartText(this, startMc);

        versionTxt.text = "v. 1.0.9";
    }

    private void stopIntroLoop() {
        // The loop may never have started, or may already be destroyed.
        if (sfxLoop == null) return;
        if (sfxLoop.destroyed) return;
        sfxLoop.destroyAndRemoveFromActor();
    }

    private void onBeatSmall() {
        // Shakes the first child of each graphic by 5 on each axis.
        EffectShakeUI.addToActor(this, noteBlueMc.getChildAt(0), 5, 5);
        EffectShakeUI.addToActor(this, triangleRoseMc.getChildAt(0), 5, 5);
        viewLogo.beat();
    }

    private void onBeat() {
        // The music callback can still arrive after the intro is destroyed.
        if (destroyed) return;
        UI_Background.dance();
        onBeatSmall();
    }

    private void destroyIntroLoop() {
        if (sfxLoop == null) return;
        sfxLoop.destroyAndRemoveFromActor();
    }

    private void startBigMusic() {
        logicMusic.playIfStopped();
        EffectFlashColor.create(0x00FFFFFF, 10);
    }

    private void startIntroLoop() {
        sfxLoop = JukeBox.playSound(ModelSoundEnum.SFX_INTRO_LOOP);
        onBeatSmall();
    }

    public override void update() {
        base.update();
        checkForLoading();
        bool addedPlayer = checkForNewPLayers();
        checkForInputNext(addedPlayer);
    }

    private void checkForLoading() {
        // Only frame 1 waits for loading. Once the animation has moved on, this does nothing.
        if (renderComponent.animView.getCurrentFrame() > 1) return;
        if (!logicMusic.isAssetLoaded) return;
        renderComponent.animView.gotoAndPlay(2);
    }

    private bool checkForNewPLayers() {
        if (!isListeningToInput) return false;
        // A result of -1 means no controller asked to join this frame.
        int joyIndex = InputManager.newPlayerWantsToJoinWithAnyControllerButton(true);
        if (joyIndex == -1) return false;
        PlayerManager.instance.assignControllerToNextPlayer(joyIndex);
        return true;
    }

    private void checkForInputNext(bool addedPlayer) {
        // A join only happens while listening to input, so it counts as a press and skips the
        // button check.
        if (!addedPlayer) {
            if (!isListeningToInput) return;
            if (!InputManager.AnyButtonPressedOnAnyController()) return;    
        }
        
        if (!isIntroDone()) {
            // In non-debug builds an early press is simply ignored.
            if (VersionInfo.isDebug) skipToMuisc();
            return;
        }
        destroy();
        UI_MainMenu02.create();
        PlayerManager.instance.SetSelectVibrationToAllPlayers();
    }

    private bool isIntroDone() {
        // The check is frame > 299, so frame 300 and later count as done.
        if (renderComponent.animView.getCurrentFrame() > FRAME_MUSIC - 1) return true;
        return false;

    }

    internal void skipToMuisc() {
        renderComponent.animView.gotoAndPlay(FRAME_MUSIC);
    }
    internal void skipToEnd() {
        renderComponent.animView.gotoAndStopLastFrame();
    }

    internal void skipToMainMenu() {
        destroy();
        UI_MainMenu02.create();
    }

    public static void loadAndCreateIntro() {
        // The intro is created only after the main-menu assets finish loading.
        UI_LoadingWithTips.loadMainMenuAssets(new Callback(createIntro));
    }

    private static void createIntro() {
        new UI_MainMenu_Intro();
    }

    public static UI_MainMenu_Intro createIntroNoLoading() {
        return new UI_MainMenu_Intro();
    }
}
