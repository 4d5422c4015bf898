/*
 * Drives the credits party from the frames of one timeline animation. Frame callbacks end the
 * music slowdown (675), trigger the drop (725), start the credit scroll (1150), hold for input
 * (1300) and return to the menu (last frame). Once the music asset is loaded, each update starts
 * playback, ramps music speed with the timeline up to the drop, scrolls the credits, swaps DJ
 * animations after the drop and listens for back input. Music beats drive flashes, camera kicks,
 * shakes and the crowd and light logic.
 */
using Assets.Plugins.Eldemex;
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;

class FxCreditsParty : GameEffect {

    public LogicMap_Music logicMusic;
    private bool isInit = false;
    private bool hasCompletedFade = false;
    /// <summary>
    /// Timeline progress toward the drop frame: 0 at frame 0 and 1 at frame 725.
    /// </summary>
    private float prct;
    private FlashAnimationView flashAnim;
    private bool hasToChangeAnim = false;
    private bool isCreditRolling = false;
    /// <summary>
    /// True only while the timeline is held on frame 1300; fadeToDestroy clears it so back input
    /// starts the fade once.
    /// </summary>
    private bool isListenToInput = false;
    private MovieClip visual;
    private LogicCamFollowMovieClip logicCam;
    private LogicMapIndustry_Part5_ThrowShitCharging logicThrowShit;
    private LogicCreditsPartyLight logicLights;
    private LogicCreditsPartyCrowd logicCrowd;


    public FxCreditsParty() : base() {
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.UI_CREDITSPARTY);
        visual = renderComponent.animView.anim;

        logicMusic = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_CREDITS_PARTY, new Callback(onBeat));

        // Playback stays on frame 1 until checkToInit runs after the music asset loads.
        renderComponent.animView.gotoAndStop(1);
        renderComponent.animView.isLooping = false;

        // At frame 675 the speed ramp is 675/725 ≈ 0.93, so this callback, not
        // checkToUpdateTimer's prct >= 1 branch, usually finishes the slowdown.
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(endMusicFade), 675, visual);
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(onDrop), 725, visual);
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(showCredits), 1150, visual);
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(stop), 1300, visual);
        // totalFrames-1 is reached only after fadeToDestroy resumes playback past the hold on
        // frame 1300.
        LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(toMenu), visual.totalFrames-1, visual);

        
        // flashAnim is a separate DJ view inside containerMc, and listAnim holds the DJ animations
        // that are not playing. listAnim's field initializer runs before this constructor body, so
        // the pushes are valid.
        flashAnim = new FlashAnimationView(containerMc);
        listAnim.push(ModelFlashAnimationEnum.FX_CREDITS_PARTY_DJ_1);
        listAnim.push(ModelFlashAnimationEnum.FX_CREDITS_PARTY_DJ_2);
        listAnim.push(ModelFlashAnimationEnum.FX_CREDITS_PARTY_DJ_3);
        dummyMc.visible = false;

        isInit = false;

        // Its charge timer is driven by checkToUpdateTimer until the drop disables it.
        logicThrowShit = new LogicMapIndustry_Part5_ThrowShitCharging(null);
        addComponent(logicThrowShit);

        logicCam = new LogicCamFollowMovieClip(camFollowMc);
        addComponent(logicCam);

        logicCrowd = new LogicCreditsPartyCrowd(this);

        logicLights = new LogicCreditsPartyLight(this);
    }

    /// <summary>
    /// Holds the timeline on frame 1300 and arms back input, so the credits roll until the player
    /// leaves or the scroll limit is reached.
    /// </summary>
    private void stop() {
        renderComponent.animView.gotoAndStop(1300);
        isListenToInput = true;

    }

    /// <summary>
    /// These are the same settings as checkToUpdateTimer's completion branch; hasCompletedFade
    /// stops the ramp from overriding them.
    /// </summary>
    private void endMusicFade() {
        logicMusic.musicComponent.sfxViewDynamic.playbackSpeed = 1f;
        logicMusic.musicComponent.sfxViewDynamic.position = 6400;
        hasCompletedFade = true;
    }

    /// <summary>
    /// Starts the scroll in checkCredits and lets checkToEnd react to input.
    /// </summary>
    private void showCredits() {
        creditsMc.updateInternal = false;
        isCreditRolling = true;
    }

    /// <summary>
    /// flashAnim is never added as a component, so it is destroyed here explicitly along with the
    /// music logic.
    /// </summary>
    public override void destroy() {
        base.destroy();
        flashAnim.destroy();
        logicMusic.destroy();
    }
    
    /// <summary>
    /// Pool for the next random DJ swap; the animation currently playing is kept out of it.
    /// </summary>
    VectorFlash<ModelFlashAnimation> listAnim = new VectorFlash<ModelFlashAnimation>();

    /// <summary>
    /// The drop forces DJ_3, takes it out of the pool and schedules the first swap 600 ticks later.
    /// </summary>
    private void onDrop() {
        logicThrowShit.enabled = false;
        flashAnim.setAnim(ModelFlashAnimationEnum.FX_CREDITS_PARTY_DJ_3);
        listAnim.remove(flashAnim.modelAnim);
        CallbackWaitEffect.addWaitCallFctToActor(this, changeAnimOnLastFrame, 600);
    }

    private void changeAnimOnLastFrame() {
        hasToChangeAnim = true;
    }

    public override void update() {
        base.update();

        // Until the music asset loads, only base.update runs, so the timeline and every
        // frame-driven step stay idle.
        if (!logicMusic.isAssetLoaded) return;

        if (destroyed) return;

        checkToInit();
        checkToUpdateTimer();
        checkCredits();
        checkToChangeAnim();
        checkToEnd();     
        flashAnim.update();
    }

    /// <summary>
    /// Back input counts only when the credits are rolling and the timeline is held on frame 1300.
    /// </summary>
    private void checkToEnd() {
        if (!isCreditRolling) return;
        if (!isListenToInput) return;
        if (InputManager.inputBack()) {
            fadeToDestroy();
        }
    }

    /// <summary>
    /// Resuming playback from frame 1300 lets the last-frame callback reach toMenu while the music
    /// fades over 300.
    /// </summary>
    private void fadeToDestroy() {
        isListenToInput = false;
        renderComponent.animView.play();
        logicMusic.fadeToDestroy(300);
    }

    /// <summary>
    /// Destroying the current scene also tears down this effect; the credits asset is unloaded
    /// before the menu intro loads.
    /// </summary>
    private void toMenu() {
        MainGame.instance.gameSceneManager.destroyScene();
        UI_LoadingWithTips.unloadModelFla(ModelFlaEnum.JSB_INTERFACES_CREDITSPARTY);
        EffectFlashColor.create(0, 120);
        UI_MainMenu_Intro.loadAndCreateIntro();
    }
    
    /// <summary>
    /// At 1.5 units per update, a clip starting at x 0 passes this limit after about 19167 updates.
    /// </summary>
    int X_SCROLL_MAX = -28750;

    private void checkCredits() {
        if (!isCreditRolling) return;

        creditsMc.x -= 1.5f;

        if (creditsMc.x < X_SCROLL_MAX) {
            fadeToDestroy();
        }
    }

    /// <summary>
    /// The swap waits for the current animation's last frame, so it happens on a loop boundary.
    /// Example: the pool is {DJ_1, DJ_2} while DJ_3 plays; if DJ_2 is picked, the pool becomes
    /// {DJ_1, DJ_3} and DJ_2 plays.
    /// </summary>
    private void checkToChangeAnim() {
        if (!hasToChangeAnim) return;
        if (!flashAnim.isOnLastFrame()) return;
        hasToChangeAnim = false;
        ModelFlashAnimation newAnim = listAnim.pickRandom();
        listAnim.push(flashAnim.modelAnim);
        listAnim.remove(newAnim);
        flashAnim.setAnim(newAnim);
        CallbackWaitEffect.addWaitCallFctToActor(this, changeAnimOnLastFrame, 600);
    }

    private void checkToUpdateTimer() {
        if (hasCompletedFade) return;
        // Example: at frame 362, prct ≈ 0.5, so waitMax becomes 2.5 and the speed becomes 0.6.
        prct = renderComponent.animView.anim.currentFrame/725f;

        logicThrowShit.timer.waitMax = (1-prct)*5;

        if (prct >= 1) {
            logicMusic.musicComponent.sfxViewDynamic.playbackSpeed = 1f;
            logicMusic.musicComponent.sfxViewDynamic.position = 6400;
            hasCompletedFade = true;
        } else { 
            checkToFadeSpeedMusic();           
        }
    }

    private void checkToFadeSpeedMusic() {
        float ratio = 0.8f;
        // Maps progress linearly from 0.2 at frame 0 to 1.0 at frame 725.
        logicMusic.musicComponent.sfxViewDynamic.playbackSpeed = prct*ratio + (1-ratio);
    }

    /// <summary>
    /// This runs once, on the first update after loading. The 0.01 start speed is raised to about
    /// 0.2 by checkToUpdateTimer in the same update.
    /// </summary>
    private void checkToInit() {
        if (isInit) return;
        isInit = true;
        renderComponent.animView.play();
        logicMusic.playIfStopped();
        logicMusic.musicComponent.sfxViewDynamic.playbackSpeed = 0.01f;
    }

    /// <summary>
    /// Before frame 675, medium beats flash, kick the camera by 5 and shake by 7; after it they
    /// only shake by 3. Big beats always flash and kick by 20. Every beat is forwarded to the crowd
    /// and light logic.
    /// </summary>
    private void onBeat() {
        if (destroyed) return;

        if (logicMusic.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_MEDIUM)) {
            if (visual.currentFrame > 675) {
                EffectShakeRotateUI.addToActor(this, visual, 3); 
            } else {      
                EffectFlashColor.createWithAlpha(0xFFFFFF, 0.05f, 5);          
                EffectKickBack.addToActor(CameraFlash.mainCamera.actorForTransform, 0, 5);
                EffectShakeRotateUI.addToActor(this, visual, 7);
            }
        }

        if (logicMusic.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG)) {
            EffectFlashColor.createWithAlpha(0xFFFFFF, 0.1f, 5);          
            EffectKickBack.addToActor(CameraFlash.mainCamera.actorForTransform, 0, 20);
            
        }
        
        logicCrowd.onBeat(logicMusic.lastMetaSpawn.modelSpawn);
        logicLights.onBeat(logicMusic.lastMetaSpawn.modelSpawn);
    }

    /// <summary>
    /// Each access looks the child clip up by name again.
    /// </summary>
    public MovieClip camFollowMc { get { return (MovieClip)visual.getChildByName("camFollowMc"); } }
    public MovieClip containerMc { get { return (MovieClip)visual.getChildByName("containerMc"); } }
    public MovieClip crowdMc { get { return (MovieClip)visual.getChildByName("crowdMc"); } }
    public MovieClip creditsMc { get { return (MovieClip)visual.getChildByName("creditsMc"); } }
    public MovieClip dummyMc { get { return (MovieClip)containerMc.getChildByName("dummyMc"); } }
}
