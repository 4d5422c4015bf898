/// <summary>
/// Runs the player's fall from the volcano as a timeline on the fall clip. The constructor hides
/// the hero, attaches frame logic to the fall clip and to the three plant clips, and adds a follow
/// camera that stays disabled until PlayerFall. PlayerFall registers callbacks on fixed frames of
/// the fall clip for meteors, rain, the boat catch, water pushing, music, camera breathing and a
/// shake ramp, then sends the clip to its last frame. Every update passes the water transition's x
/// to the map's water and finishes each plant that this x has reached. At the clip's end, thunder,
/// a wait and a flash lead to the industry entry map.
/// </summary>
public class LogicMapVolcan_Exit_PlayerFall : ActorComponent {
    private LogicMapVolcan_Exit logicMapVolcan_Exit;
    private LogicGotoFrame logicFrame_PlayerFall;
    private LogicCamFollowMovieClip logicCam;
    private LogicGotoFrame logicFrame_PlantChange1;
    private LogicGotoFrame logicFrame_PlantChange2;
    private LogicGotoFrame logicFrame_PlantChange3;
    private LogicMapCavernCamBreath logicCamBreath;
    private EffectShakeConstant effectShake;
    private BoatPushedWaterWithMovieClip logicBoat;
    /// <summary>
    /// These properties look up their children inside the fall clip on every access; friendAnimMc
    /// goes one level deeper, through friendMc.
    /// </summary>
    public MovieClip camFollowMc { get { return (MovieClip)logicFrame_PlayerFall.visualMc.getChildByName("camFollowMc"); } }
    public MovieClip waterTransition { get { return (MovieClip)logicFrame_PlayerFall.visualMc.getChildByName("waterTransition"); } }
    public MovieClip boatMc { get { return (MovieClip)logicFrame_PlayerFall.visualMc.getChildByName("boatMc"); } }
    public MovieClip friendMc { get { return (MovieClip)logicFrame_PlayerFall.visualMc.getChildByName("friendMc"); } }
    public MovieClip friendAnimMc { get { return (MovieClip)friendMc.getChildByName("friendAnimMc"); } }
    /// <summary>
    /// startFriendFakePhysic sets this and stopFriendFakePhysic destroys it, so the stop must come
    /// after the start, as frames 1115 and 1625 ensure.
    /// </summary>
    private BoatPushedWaterWithMovieClip logicFriendParticle;

    public LogicMapVolcan_Exit_PlayerFall(LogicMapVolcan_Exit i_LogicMapVolcan_Exit, MovieClip i_Anim_PlayerFall)
    {
        logicMapVolcan_Exit = i_LogicMapVolcan_Exit;

        // The breath logic is created here but added to the actor only in fadeInLastBossMusic at
        // frame 1865, before the breath callbacks at 1950 and later use it.
        logicCamBreath = new LogicMapCavernCamBreath();

        // This frame logic and the three plant logics below are created with 1 as their frame and
        // attached to the map's actor, not to this component's actor.
        logicFrame_PlayerFall = new LogicGotoFrame(1, i_Anim_PlayerFall);
        logicMapVolcan_Exit.actor.addComponent(logicFrame_PlayerFall);
        logicMapVolcan_Exit.actorMapLogic.heroCursor.heroRenderer.Show(false);

        // Plant change.
        logicFrame_PlantChange1 = new LogicGotoFrame(1, logicMapVolcan_Exit.plantChange1);
        logicMapVolcan_Exit.actor.addComponent(logicFrame_PlantChange1);

        logicFrame_PlantChange2 = new LogicGotoFrame(1, logicMapVolcan_Exit.plantChange2);
        logicMapVolcan_Exit.actor.addComponent(logicFrame_PlantChange2);

        logicFrame_PlantChange3 = new LogicGotoFrame(1, logicMapVolcan_Exit.plantChange3);
        logicMapVolcan_Exit.actor.addComponent(logicFrame_PlantChange3);

        // logicCam.
        logicCam = logicMapVolcan_Exit.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
        logicCam.enabled = false;
    }

    public override void update() {
        base.update();

        // All three plants are checked on every frame; a plant that has already finished just has
        // its last frame set again.
        checkPlant(logicFrame_PlantChange1);
        checkPlant(logicFrame_PlantChange2);
        checkPlant(logicFrame_PlantChange3);

        updateWaterTransitionX();
    }

    private void updateWaterTransitionX()
    {
        // Only the parent's x is added, so the result is in the coordinate space of the parent's
        // parent; waterTransition.x of 200 inside a parent at 1000 gives 1200.
        float x = waterTransition.x + waterTransition.parent.x;
        logicMapVolcan_Exit.fxWater.xTransition = x;
    }

    private void checkPlant(LogicGotoFrame logicPlant) {
        float xWaterTransition = waterTransition.x + waterTransition.parent.x;
        // A plant finishes once the water transition's x reaches or passes the plant clip's own x;
        // water at 1200 finishes a plant at 1100 but not one at 1300.
        if (xWaterTransition < logicPlant.visualMc.x) return;
        logicPlant.frame = logicPlant.visualMc.totalFrames;
    }

    public void PlayerFall() {
        logicMapVolcan_Exit.logicCamStatic.enabled = false;
        logicMapVolcan_Exit.actorMapLogic.heroCursor.heroRenderer.Show(false);
        logicCam.enabled = true;

        // The offset delays only the early events that add it: rain at 180, meteors at 260 and
        // 360, the rain minimum at 440, the boat catch at 500, and the end of shaking and rain at
        // 1260.
        int offset = 60;

        if (LogicMapVolcan_Exit.DEBUG_FAST) {
            logicFrame_PlayerFall.visualMc.gotoAndPlay(900);
        }

        // Meteorite + status.
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(throwMeteorNoTransitionToBlue), 200 + offset,   logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(throwMeteorNoTransitionToBlue), 300 + offset, logicFrame_PlayerFall.visualMc);
        // This meteor, at frame 580, is the one whose impact makes the boat panic.
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(throwMeteor), 580, logicFrame_PlayerFall.visualMc);

        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(startRain), 120 + offset, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(minRain), 380 + offset, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(BoatCatchPlayer), 440 + offset, logicFrame_PlayerFall.visualMc);

        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(stopShakingAndRaining), 1200 + offset, logicFrame_PlayerFall.visualMc);

        // Music.
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(fadeOutHappyMusic), 1600, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(startBoatFakePhysic), 1680, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(stopBoatFakePhysic), 1811, logicFrame_PlayerFall.visualMc);
        // The friend's water pushing runs from frame 1115 to 1625 and the boat's from 1680 to
        // 1811; each stop relies on its start having run first.
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(startFriendFakePhysic), 1115, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(stopFriendFakePhysic), 1625, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(fadeInLastBossMusic), 1865, logicFrame_PlayerFall.visualMc);

        // Frame 2100 holds two breath callbacks, registered in this order.
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(logicCamBreath.setForIndustryCloseToMe), 1950, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(logicCamBreath.setForLastBoss2Intro), 2100, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(logicCamBreath.fastToNormal), 2100, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback(logicCamBreath.setForNormal), 2300, logicFrame_PlayerFall.visualMc);

        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_TOWER_FAST), 2016, logicFrame_PlayerFall.visualMc);
        // The shake rises through 5, 7 and 10 and falls back through 5, 2 and 1 between frames
        // 2060 and 2275; the 0 at frame 2325 removes the effect.
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback<int>(setShake, 5),  2060, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback<int>(setShake, 7),  2100, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback<int>(setShake, 10), 2150, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback<int>(setShake, 5),  2200, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback<int>(setShake, 2),  2250, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback<int>(setShake, 1),  2275, logicFrame_PlayerFall.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapVolcan_Exit.actor, new Callback<int>(setShake, 0),  2325, logicFrame_PlayerFall.visualMc);

        // All callbacks are registered before the clip is sent toward its last frame, where
        // onAnimEnd runs.
        logicFrame_PlayerFall.frame = logicFrame_PlayerFall.visualMc.totalFrames;
        logicFrame_PlayerFall.callbackOnReach =  new Callback(onAnimEnd);
    }

    private void startFriendFakePhysic()
    {
        friendAnimMc.gotoAndPlay(120);
        logicFriendParticle = new BoatPushedWaterWithMovieClip(friendMc, logicMapVolcan_Exit.fxWater);
        logicFriendParticle.autoPlaySound = false;
        logicFriendParticle.autoParticle = false;
        actor.addComponent(logicFriendParticle);
    }

    private void stopFriendFakePhysic()
    {
        logicFriendParticle.destroyAndRemoveFromActor();
    }

    private void stopBoatFakePhysic() {
        logicBoat.destroyAndRemoveFromActor();
    }

    private void startBoatFakePhysic() {
        logicBoat = new BoatPushedWaterWithMovieClip(boatMc, logicMapVolcan_Exit.fxWater);
        logicBoat.autoPlaySound = false;
        logicBoat.autoParticle = false;
        actor.addComponent(logicBoat);
    }

    private void setShake(int force) {

        // The shake is created on first use with the given force, and later calls update it in
        // place.
        if (effectShake == null) {
            effectShake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, force, force);
        }
        effectShake.shakeForceX = force;
        effectShake.shakeForceY = force;

        if (force == 0) {
            effectShake.destroyAndRemoveFromActor();
        }
    }

    private void fadeInLastBossMusic() {
        logicMapVolcan_Exit.logicMusic.fadeInLastBoss();

        logicMapVolcan_Exit.actor.addComponent(logicCamBreath);
    }

    private void fadeOutHappyMusic() {
        logicMapVolcan_Exit.logicMusic.fadeOutHappy();
    }
    private void fadeOutLastBossMusic() {
        logicMapVolcan_Exit.logicMusic.fadeOutLastBoss();
    }

    private void startRain() {
        logicMapVolcan_Exit.logicRain.enabled = true;
    }

    private void minRain() {
        logicMapVolcan_Exit.putMinOnRain();
    }

    private void stopShakingAndRaining() {
        logicMapVolcan_Exit.logicRain.enabled = false;
        logicMapVolcan_Exit.stopShaking();
    }

    public void throwMeteorNoTransitionToBlue()
    {
        FxVolcanoBlueMeteor fx = logicMapVolcan_Exit.logicMeteor.createMeteor();
        // The meteor spawns from 100 units left of the camera x up to just under the camera x, and
        // it cannot turn blue.
        fx.px = CameraFlash.mainCamera.px - 100 + MathFlash.random() * 100;
        fx.canTransitiontoBlue = false;
    }

    public void throwMeteor()
    {
        // This meteor is built directly with 60 and 30, centred on the camera and scaled to 1.25,
        // and it calls onMeteorImpact when it hits.
        FxVolcanoBlueMeteor fx = new FxVolcanoBlueMeteor(logicMapVolcan_Exit.fxWater, 60, 30);
        fx.px = CameraFlash.mainCamera.px;
        fx.callOnImpact = new Callback(onMeteorImpact);
        fx.setScale(1.25f);
    }

    private void onMeteorImpact() {
        logicMapVolcan_Exit.animPanic();
    }

    private void BoatCatchPlayer() {
        logicMapVolcan_Exit.BoatCatchPlayer();
        logicMapVolcan_Exit.fxWater.activated = true;
        // The water is activated before a medium wave is made at the boat's x with 2.
        logicMapVolcan_Exit.fxWater.fakeWaveMedium(logicMapVolcan_Exit.boat.px, 2);
    }

    private void onAnimEnd() {
        // The sequence after the clip ends is a wait of 360, then a color flash that fades in over
        // 180, then the map switch.
        CallbackWaitEffect.addWaitCallbackToActor(logicMapVolcan_Exit.actor, new Callback(afterWait), 360f);
        FxThunderLoop.createForVolcano();
    }

    private void afterWait() {
        EffectFlashColorFadeIn.create(0, 180, new Callback(FadeInComplete));
    }
    private void FadeInComplete() {
        UI_Map ui_map = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        

        // The map switches only when a UI_Map is found, but the last-boss music fades out either
        // way.
        if (ui_map != null) {
            ui_map.SwitchMap(ModelMapEnum.MAP_INDUSTRY_ENTRY);
        }
        fadeOutLastBossMusic();
    }
}
