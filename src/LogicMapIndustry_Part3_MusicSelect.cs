/*
 * Picks one of three music tracks for the part 3 industry map and turns beat markers from the
 * playing track into camera and effect reactions. Each set method creates a new track, stores it
 * in logicMusic, fades it in and returns it. Only the normal and happy tracks get a beat callback.
 * The callbacks read logicMusic.lastMetaSpawn to tell beat kinds apart, and they return early once
 * the owning map is flagged destroyed. destroyCurrentSong and fadeVolumeForCutscene act on
 * whichever track was set last.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapIndustry_Part3_MusicSelect {

    //======================================================================
    //REFERENCES
    //======================================================================
    public LogicMap_Music logicMusic;

    //======================================================================
    //VARIABLES
    //======================================================================
    private LogicMapIndustry_Part3 logicMap;
    /// <summary>
    /// Counts big beats of the happy track. bigBeat reacts only when the count is odd, so it fires
    /// on the 1st, 3rd and 5th big beat and skips the 2nd, 4th and so on.
    /// </summary>
    int numHappyBeat = 0;

    //======================================================================
    //CONSTUCTOR & OVERRIDE
    //======================================================================
    public LogicMapIndustry_Part3_MusicSelect(LogicMapIndustry_Part3 pLogicMap) {
        logicMap = pLogicMap;
    }

    /// <summary>
    /// Each set method overwrites logicMusic and does not tear down the previous track, so
    /// destroyCurrentSong can only reach the newest one.
    /// </summary>
    public LogicMap_Music setNormalMusic() {
        logicMusic = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_INDUSTRY, new Callback(onBeat));
        logicMusic.fadeIn();
        return logicMusic;
    }

    public LogicMap_Music setGlitchedMusic() {
        // No beat callback is passed, so this track drives no beat effects. Its start speed of 0.2
        // and start position of 63000 are set before fadeIn is called.
        logicMusic = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_CLOSE_TO_ME_SLOW, null);
        logicMusic.playbackSpeedAtStart = 0.2f;
        logicMusic.positionAtStart = 63000;
        logicMusic.fadeIn();
        return logicMusic;
    }

    public LogicMap_Music setHappyMusic() {
        logicMusic = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_RAINBOW_ROAD, new Callback(onHappyBeat));
        logicMusic.fadeIn();
        return logicMusic;
    }

    void onBeat() {
        if (logicMap.destroyed) return;
        // Only big preview beats react. The kickback strength is the volume times 10, floored, so
        // volume 0.75 gives 7.
        if (!logicMusic.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG)) return;

        int kickBackMult = MathFlash.floorInt(logicMusic.getVolume() * 10);
        CameraFlash.mainCamera.kickback(90, kickBackMult);
        logicMap.logicDeco.onBeat();
        logicMap.fxWater.bump();
        logicMap.logicIntro.onBeat();
    }

    void onHappyBeat() { 
        if (logicMap.destroyed) return;
        // Both checks run on every callback, so a medium marker leads to the piano effect and a
        // big marker leads to bigBeat.
        if (logicMusic.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_MEDIUM)) pianoBeat();
        if (logicMusic.lastMetaSpawn.modelSpawn.isEquals(ModelSpawnEnum.PREVIEW_BEAT_BIG)) bigBeat();
    }

    void pianoBeat() {
        createPianoFx();
    }

    void createPianoFx() {
        GameEffect fx;
        // The ripple is placed at the camera position at half alpha, and a physics component is
        // added so it can drift.
        fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_RIPPLE_PIANO, 0, 0);
        fx.px = CameraFlash.mainCamera.px;
        fx.py = CameraFlash.mainCamera.py;
        fx.renderComponent.animView.anim.alpha = 0.5f;
        fx.physicComponent = PhysicComponent.addToActor(fx);
        float size = 1;
        
        // When the saved friend's clip has a child named triangleMc, that child's scaleX becomes
        // the ripple size and its first child fades over 15. Without triangleMc the ripple keeps
        // size 1.
        MovieClip child = logicMap.logicFriendJuiced.fxFriendSavedTemp.renderComponent.animView.anim.getChildByName("triangleMc") as MovieClip;
        if (child != null) {
            size *= child.scaleX;
            EffectFadeOut.addToActorWithSpecificMc(logicMap.logicFriendJuiced.fxFriendSavedTemp, child.getChildAt(0), 15);
        }
        

        // One random angle from 0 to 360 sets the ripple's velocity (0.5) and gravity (0.2) in the
        // same direction. The camera kickback of 5 uses that angle too, so the camera is pushed
        // along the ripple's path.
        float vRot = MathFlash.random() * 360;
        fx.physicComponent.gravX = 0.2f * MyMath.myCos(vRot);
        fx.physicComponent.gravY = 0.2f * MyMath.mySin(vRot);
        fx.physicComponent.vx = 0.5f * MyMath.myCos(vRot);
        fx.physicComponent.vy = 0.5f * MyMath.mySin(vRot);

        fx.renderComponent.animView.setScale(size);

        LogicRotate.addToActor(fx).rotateSpeed = 2 + MathFlash.random() * 2;
        LogicDestroyOutsideOfCamBounds.addToActor(fx);

        EffectKickBack.addToActor(CameraFlash.mainCamera.actorForTransform, 5 * MyMath.myCos(vRot), 5 * MyMath.mySin(vRot));
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 5, 5);
    }

    void bigBeat() {
        numHappyBeat++;
        // The count is incremented before the test, so the first big beat (count 1) goes on and
        // the second (count 2) returns.
        if (numHappyBeat % 2 == 0) return;
        // The alpha is half the volume. At volume 1 the alpha is 0.5, the kickback is floor(7.5) =
        // 7, and the white flash uses alpha 0.05 over 10.
        float alpha = logicMusic.getVolume() * 0.5f;
        CameraFlash.mainCamera.kickback(90, MathFlash.floorInt(alpha * 15));

        EffectFlashColor.createWithAlpha(0xFFFFFF, 0.1f * alpha, 10);
    }

    internal void destroyCurrentSong() {
        // This guard covers calls made before any set method has created a track.
        if (logicMusic == null) return;
        logicMusic.destroyAndRemoveFromActor();
    }

    internal void fadeVolumeForCutscene() {
        if (logicMusic == null) return;
        logicMusic.fadeVolumeForCutscene();
    }
}
