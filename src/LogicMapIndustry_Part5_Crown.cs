/// <summary>
/// Runs the crown cutscene on the intro clip and restores its end state when the map is entered
/// later. The button trigger calls startAnim, which asks for the happy music. When that music is
/// ready, startIntro plays the clip in sync with it and registers frame callbacks that hand control
/// between the camera, the throw effects, the music glitches and the boss wobble. At frame 1692,
/// playback moves from the music-synced player to the plain LogicGotoFrame. When the map does not
/// start from its intro, start() applies the state the sequence would have left, all at once. All
/// effects are shared members of logicMap.
/// </summary>
public class LogicMapIndustry_Part5_Crown : ActorComponent
{
    LogicMapIndustry_Part5 logicMap;
    LogicGotoFrameSyncWithMusic logicGotoSync;
    LogicGotoFrame logicGoto;
    LogicCamFollowMovieClip logicCam;
    LogicThrowShitAllOverNewGame logicThrowShit;
    GameEffect fxBack;
    EffectShakeConstant shake;
    public bool isFirstBeat = true;
    public LogicMapIndustry_Part5_Crown(LogicMapIndustry_Part5 i_LogicMapIndustry_Part5, MovieClip i_Anim_Intro)
    {
        this.logicMap = i_LogicMapIndustry_Part5;
        this.logicMap.actor.addComponent(this);

        // Both players drive the same clip and start disabled. gotoAndStop(1) holds the clip on
        // frame 1 until startIntro plays it from frame 2.
        this.logicGotoSync = new LogicGotoFrameSyncWithMusic(i_Anim_Intro, null);
        this.logicGotoSync.enabled = false;
        this.logicMap.actor.addComponent(this.logicGotoSync);

        this.logicGoto = new LogicGotoFrame(1, i_Anim_Intro);
        this.logicGoto.enabled = false;
        this.logicMap.actor.addComponent(this.logicGoto);
        i_Anim_Intro.gotoAndStop(1);

        // camFollowMc reads a child of logicGotoSync.visual, so this line must come after
        // logicGotoSync is created.
        this.logicCam = new LogicCamFollowMovieClip(this.camFollowMc);
        this.logicMap.actor.addComponent(this.logicCam);
        this.logicCam.enabled = false;
    }

    public override void start()
    {
        base.start();
        // This reproduces the cutscene's end state in one step. It combines the throw settings of
        // onGoingUp and onBothEyesExploded, the navigation, hero and link settings of onEnd, the
        // glitched music of onTriangleHitBoss, and the wobble already at its end.
        if (this.logicMap.isStartingFromIntro() == false)
        {
            this.logicMap.actorMapLogic.cameraLogic.follow.enabled = false;
            this.logicMap.actorMapLogic.cameraLogic.enabled = false;

            this.logicGoto.enabled = true;
            this.logicGoto.setFrameToLast();
            this.logicGoto.quickGoto();
            this.logicMap.actor.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.enemy2Visual);
            this.logicMap.actorMapLogic.heroCursor.heroRenderer.animShadowView.addChildOnNewParent(CameraFlashContainers.instance.enemy2Visual);
            this.logicMap.actorMapLogic.heroCursor.heroRenderer.animView.addChildOnNewParent(CameraFlashContainers.instance.enemy2Visual);
            this.logicCam.enabled = true;

            this.logicMap.logicThrowShitCharging.enabled = false;
            this.logicMap.logicThrowCaterPillar.enabled = true;
            this.logicMap.logicThrowShit.enabled = true;
            this.logicMap.logicThrowShit.y = -210;
            this.logicMap.logicNavigateInMap.enabled = true;
            this.logicMap.actorMapLogic.heroCursor.heroRenderer.Show(true) ;
            // This disables the graph link between the second and the first end node. The null
            // check covers a graph that has no such link.
            MetaMapLink metaMapLink = this.logicMap.logicNavigateInMap.metaMapGraph.getLink(logicMap.nodeEnd.getAt(1), logicMap.nodeEnd.getFirst());
            if (metaMapLink != null) metaMapLink.isEnabled = false;
            LogicMap_Music logicMusic = this.logicMap.logicMusic.logicMusicGlitched;
            logicMusic.fadeIn();
            // A start speed of -0.5 and a position of 91 * 1000 match the glitch target and the
            // music position that onTriangleHitBoss sets.
            logicMusic.playbackSpeedAtStart = -.5f;
            logicMusic.positionAtStart = 91 * 1000f;

            this.fxBack = GameEffect.createFx(MainGame.instance, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_INDUSTRY_PART5_BG_ANIM, 640, 360);
            // Unlike onBothEyesExploded, which lets the background play, this jumps it to its last
            // frame, since the sequence is already over.
            this.fxBack.renderComponent.animView.gotoAndStopLastFrame();
            this.fxBack.renderComponent.animView.isLooping = false;
            this.fxBack.renderComponent.animView.sendToBack();
            this.logicMap.logicCamBreath.setForIndustryCloseToMe();
            this.logicMap.logicWobble.quickGotoEnd();

            onCrownOnPlayer();
        }
    }

    public void startAnim()
    {
        // startIntro runs only through this callback, after the happy music is set. Meanwhile the
        // throw effect and the map camera are switched off.
        this.logicMap.logicMusic.setHappyMusic(new Callback(startIntro) ); 
        this.logicMap.logicThrowShit.enabled = false;

        this.logicMap.actorMapLogic.cameraLogic.follow.enabled = false;
        this.logicMap.actorMapLogic.cameraLogic.enabled = false;
    }

    void startIntro()
    {
        // The synced player needs the happy music's dynamic sound view before startAnim. Its
        // target is totalFrames, so it would run the whole clip.
        this.logicGotoSync.music = this.logicMap.logicMusic.logicMusicHappy.musicComponent.sfxViewDynamic;
        logicGotoSync.frame = this.logicGotoSync.visual.totalFrames;
        this.logicGotoSync.startAnim();
        this.logicGotoSync.enabled = true;

        this.logicGotoSync.visual.gotoAndPlay(2);
        this.logicGotoSync.callbackOnReach = new Callback(EndIntro); 
        this.logicCam.enabled = true;
       

        // The hero is hidden and placed on the first end node for the length of the cutscene. The
        // map and hero views are moved into enemy2Visual in the same way as in start().
        this.logicMap.logicNavigateInMap.enabled = false;
        this.logicMap.actorMapLogic.heroCursor.heroRenderer.Show(false);
        this.logicMap.logicNavigateInMap.quickPlaceHeroOnNode(logicMap.nodeEnd.getFirst());
        this.logicMap.actor.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.enemy2Visual);
        this.logicMap.actorMapLogic.heroCursor.heroRenderer.animShadowView.addChildOnNewParent(CameraFlashContainers.instance.enemy2Visual);
        this.logicMap.actorMapLogic.heroCursor.heroRenderer.animView.addChildOnNewParent(CameraFlashContainers.instance.enemy2Visual);

        // The throw effect's origin is set to the current camera position.
        this.logicMap.logicThrowShit.x = CameraFlash.mainCamera.px;
        this.logicMap.logicThrowShit.y = CameraFlash.mainCamera.py;

        // The story beats fire at frames 339, 1255, 1472, 1692, 2197 and 2465, and onEnd fires at
        // totalFrames - 1. All are attached to the visual clip rather than to a player, so later
        // beats remain registered after onTriangleHitBoss disables the synced player. Only these
        // beat callbacks set hasToTriggerWhenGreater.
        LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.onCrownOnPlayer), 339, this.logicGotoSync.visual).hasToTriggerWhenGreater = true;
        LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.onBossArrives), 1255, this.logicGotoSync.visual).hasToTriggerWhenGreater = true;
        LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.onBossYell), 1472, this.logicGotoSync.visual).hasToTriggerWhenGreater = true;
        LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.onTriangleHitBoss), 1692, this.logicGotoSync.visual).hasToTriggerWhenGreater = true;
        LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.onBothEyesExploded), 2197, this.logicGotoSync.visual).hasToTriggerWhenGreater = true;
        LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.onGoingUp), 2465, this.logicGotoSync.visual).hasToTriggerWhenGreater = true;
        LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.onEnd), this.logicGotoSync.visual.totalFrames - 1, this.logicGotoSync.visual).hasToTriggerWhenGreater = true;

        // The sound cues are keyed to clip frames. Two of them share frame 1693, one frame after
        // the triangle hit beat.
        LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_TOWER_CROWN_SMACK, 2, this.logicGotoSync.visual);
        LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_TOWER_CROWN_WEAR, 338, this.logicGotoSync.visual);
        LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_TOWER_TRIANGLE_LIGHT_RAYS, 1013, this.logicGotoSync.visual);
        LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_PARADISE_BOSS_LASER_FIRE, 1474, this.logicGotoSync.visual);
        LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_TOWER_TRIANGLE_BOSS_STAB, 1693, this.logicGotoSync.visual);
        LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_TOWER_BOSS_RED_SPINNING_BACKGROUND, 1693, this.logicGotoSync.visual);
        LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_TOWER_BOSS_EVIL_NOISE_01, 1817, this.logicGotoSync.visual);
        LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.logicMap.StartBossParticleSound), 1817, this.logicGotoSync.visual);
        LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_TOWER_BOSS_EYES_POP_01, 1971, this.logicGotoSync.visual);
        LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_TOWER_BOSS_EYES_POP_02, 2071, this.logicGotoSync.visual);
        LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_TOWER_BOSS_EVIL_NOISE_02, 2284, this.logicGotoSync.visual);
        LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.logicMap.StartCreatureSound), 2284, this.logicGotoSync.visual);
        LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_TOWER_FINAL_PATH, 2766, this.logicGotoSync.visual);

        // The debug flag moves the happy music to 41 * 1000, using the same units as the 91 * 1000
        // positions.
        if (LogicMapIndustry_Part5.DEBUG_SkipCrown)
        {
            this.logicMap.logicMusic.logicMusicHappy.musicComponent.sfxViewDynamic.position = 41 * 1000;
        }
    }

    /// <summary>
    /// This is passed as the wobble's end callback in onShowArms. It sends logicGoto to the last
    /// frame of the intro clip.
    /// </summary>
    public void showTrail()
    {
        this.logicGoto.setFrameToLast();
    }

    void onGoingUp()
    {
        this.logicMap.logicThrowShitCharging.enabled = false;
        this.logicMap.logicThrowShit.enabled = true;
        this.logicMap.logicThrowShit.y = -210;
        
    }

    /// <summary>
    /// This runs at totalFrames - 1. It gives control back by selecting the second end node,
    /// showing the hero and closing the link back to the first end node.
    /// </summary>
    void onEnd()
    {
        this.logicMap.logicNavigateInMap.enabled = true;
        this.logicMap.logicNavigateInMap.selectNode(logicMap.nodeEnd.getAt(1));
        this.logicMap.actorMapLogic.heroCursor.heroRenderer.Show( true);
        MetaMapLink metaMapLink = this.logicMap.logicNavigateInMap.metaMapGraph.getLink(logicMap.nodeEnd.getAt(1), logicMap.nodeEnd.getFirst());
        if (metaMapLink != null) metaMapLink.isEnabled = false;
    }

    void onFadeOut()
    {
        EffectFlashColorFadeIn.create(0xffffff, 180, new Callback(onEndFadeOut));
    }

    /// <summary>
    /// This runs at frame 339, or directly from start(). It hides the intro's trail and clips and
    /// the map node.
    /// </summary>
    void onCrownOnPlayer()
    {
        this.logicMap.logicIntro.hideTrail();
        this.logicMap.node.setVisible(false);
    }

    void onBossArrives()
    {
        // The music speed glitch tweens from 1 toward 0.6 at ease 0.002. speedStart copies the
        // starting value, so it has to be set after tween.value.
        LogicGlitchMusic logic = new LogicGlitchMusic(this.logicMap.logicMusic.logicMusicHappy.musicComponent);
        logic.tween.gotoValue = .6f;
        logic.tween.value = 1f;
        logic.tween.ease = 0.002f;
        logic.speedStart = logic.tween.value;
        this.logicMap.actor.addComponent(logic);

      
    }

    void onBossYell()
    {
        

        // This is the same glitch as at the boss's arrival, but it starts at 2 with a tenfold
        // faster ease of 0.02.
        LogicGlitchMusic logic = new LogicGlitchMusic(this.logicMap.logicMusic.logicMusicHappy.musicComponent);
        logic.tween.gotoValue = .6f;
        logic.tween.value = 2f;
        logic.tween.ease = 0.02f;
        logic.speedStart = logic.tween.value;
        this.logicMap.actor.addComponent(logic);

        // The constant shake is stored in shake. onTriangleHitBoss and onBothEyesExploded
        // dereference it, so this beat at frame 1472 must fire before theirs, at 1692 and 2197.
        shake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 10, 10);
        CameraFlash.mainCamera.kickback(135, 150);
    }
    void onTriangleHitBoss()
    {
        // This switches to the glitched music at 91 * 1000 and tweens its speed from -10 toward
        // -0.5. It then stops the synced player, lets the clip play freely and has logicGoto run
        // it to frame 2757, where onShowArms is called.
        LogicMap_Music music = this.logicMap.logicMusic.setGlitchedMusic();
        LogicGlitchMusic logic = new LogicGlitchMusic(music.musicComponent);
        logic.tween.gotoValue = -.5f;
        logic.tween.value = -10;
        this.logicMap.actor.addComponent(logic);
        music.musicComponent.sfxViewDynamic.position = 91 * 1000;
        this.logicGotoSync.enabled = false;
        this.logicGotoSync.visual.play();
        this.logicGoto.frame = 2757;
        this.logicGoto.enabled = true;
        this.logicGoto.callbackOnReach = new Callback(onShowArms);
        // The constant shake is paused while the 50 by 50 one-off shake runs. Its forces are
        // preset to 5 and 3, and it is re-enabled in onBothEyesExploded.
        this.shake.enabled = false;

        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50);
        this.logicMap.logicCamBreath.setForIndustryCloseToMe();
        EffectFlashColor.create(0xffffff, 5);

        this.shake.shakeForceX = 5;
        this.shake.shakeForceY = 3;

        this.logicMap.logicThrowShit.enabled = true;
    }

    void onShowArms()
    {
        // The wobble runs its part cascade and then calls showTrail.
        this.logicMap.logicWobble.animStart(new Callback(showTrail));
    }

    void onBothEyesExploded()
    {
        // The background effect is created here and left to play once. The constant shake resumes,
        // weaker at 2 and 0, and the drops and the throw effect give way to the charging throw and
        // the caterpillar throw.
        this.fxBack = GameEffect.createFx(MainGame.instance, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_INDUSTRY_PART5_BG_ANIM, 640, 360);
        this.fxBack.renderComponent.animView.isLooping = false;
        this.fxBack.renderComponent.animView.sendToBack();
        this.shake.enabled = true;
        this.logicMap.logicLotsOfDrop.enabled = false;
        this.logicMap.logicThrowShit.enabled = false;
        this.logicMap.logicThrowShitCharging.enabled = true;
        this.shake.shakeForceX = 2;
        this.shake.shakeForceY = 0;
        this.logicMap.logicThrowCaterPillar.enabled = true;
    }

   

    void initShitStorm()
    {
        this.logicThrowShit = new LogicThrowShitAllOverNewGame();
        this.logicThrowShit.x = 0;
        this.logicThrowShit.y = 200;
        this.logicMap.actor.addComponent(this.logicThrowShit);

        this.shake.shakeForceX = 5;
    }

    void onEndFadeOut()
    {
    }

    void EndIntro()
    {
        // The map camera is handed back to follow the hero cursor, easing 0.1 on each axis, and
        // zooms to 1 with ease 0.005.
        this.logicMap.actorMapLogic.cameraLogic.follow.actorToFollow = this.logicMap.actorMapLogic.heroCursor;
        this.logicMap.actorMapLogic.cameraLogic.follow.easeX = 0.1f; 
        this.logicMap.actorMapLogic.cameraLogic.follow.easeY = 0.1f;
        this.logicMap.actorMapLogic.cameraLogic.zoomEase.ease = 0.005f;
        this.logicMap.actorMapLogic.cameraLogic.follow.enabled = true;
        this.logicMap.actorMapLogic.cameraLogic.enabled = true;
        this.logicMap.actorMapLogic.cameraLogic.zoomAt(1);
    }

    private MovieClip camFollowMc
    {
        get
        {
            // This is the clip that LogicCamFollowMovieClip tracks during the cutscene.
            return (MovieClip)this.logicGotoSync.visual.getChildByName("camFollowMc");
        }
    }

    public MovieClip caterpillarMc
    {
        get
        {
            return (MovieClip)this.logicGotoSync.visual.getChildByName("caterpillarMc");
        }
    }
}
