/*
 * An intro effect spawn for the final boss that plays one long, non-looping animation kept in step
 * with the level timeline, with sounds tied to fixed frames. Messages from the timeline drive the
 * player logic through the finale: players reappear with full power, attacks start and stop, laser
 * hits land and the song ends. A camera-follow component tracks a child clip of the animation once
 * start runs. While the animation plays, a 5-step timer keeps re-syncing its frame to timeline
 * time, and the clip is hidden near its end.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using flash.display;
using UnityEngine;

public class FxBossFinal3Intro : Spawn {

    SimpleTimer simpleTimer;
    LogicCamFollowMovieClip logicCam;

    public FxBossFinal3Intro() {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);


        // The animation sits in the background effect layer and plays once.
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_TILL_ITS_OVER_ANIM);
        renderComponent.animView.isLooping = false;

        // Each sound plays when the animation reaches the given frame number.
        renderComponent.animView.registerSound(2571, ModelSoundEnum.SFX_HEX_TILLITS_OVER_EARS_GLOW_1);
        renderComponent.animView.registerSound(3142, ModelSoundEnum.SFX_HEX_TILLITS_OVER_EARS_GLOW_2);
        renderComponent.animView.registerSound(3316, ModelSoundEnum.SFX_HEX_TILLITS_OVER_DEFIBRILATING_1);
        renderComponent.animView.registerSound(3388, ModelSoundEnum.SFX_HEX_TILLITS_OVER_DEFIBRILATING_2);
        renderComponent.animView.registerSound(3515, ModelSoundEnum.SFX_HEX_TILLITS_OVER_DEFIBRILATING_3);

        // The timer sets how often the animation is re-synced to the timeline, every 5 steps.
        simpleTimer = addComponent(new SimpleTimer()) as SimpleTimer;
        simpleTimer.waitMax = 5;

        // Removes an earlier copy of this effect already registered with the enemy manager.
        destroyOtherFx();

        // The camera logic is built now from the camFollowMc child, but it stays disabled until
        // start.
        logicCam = new LogicCamFollowMovieClip(camFollowMc);
        addComponent(logicCam);
        logicCam.enabled = false;
    }

    /// <summary>
    /// When more than one copy exists, only the first in the list is destroyed, so each call
    /// removes at most one.
    /// </summary>
    public static void destroyOtherFx() {
        VectorFlash<Actor> list = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(FxBossFinal3Intro), new VectorFlash<Actor>());
        if (list.Length > 1) {
            FxBossFinal3Intro p = list[0] as FxBossFinal3Intro;
            p.destroy();
        }
    }

    public override void start() {
        base.start();

        // Blocks new players from joining for the rest of the sequence, if the level logic is
        // present.
        stopNewPlayerFromJoining();
        logicCam.enabled = true;
    }

    private void stopNewPlayerFromJoining() {
        ActorNormalLevelLogic ac = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (ac == null) { return; }
        ac.logicCheckForNewPlayers.enabled = false;
    }

    public override void setRandomPos() {

    }

    public override void update() {
        base.update();
        checkToUpdateAnim();
        checkTOPutInvisible();
    }

    private void checkTOPutInvisible() {
        // Hides the clip in its last frames; with 100 total frames it becomes invisible once
        // currentFrame passes 95.
        if (renderComponent.animView.anim.currentFrame <= renderComponent.animView.anim.totalFrames - 5) { return; }
        renderComponent.animView.anim.visible = false;
    }

    private void checkToUpdateAnim() {
        // Re-syncs only when the timer has completed, and resets the timer so the next check waits
        // a full cycle.
        if (!simpleTimer.isCompleted()) { return; }
        simpleTimer.reset();

        correctFrameOfAnim();
    }

    public override void receiveMessage(string str) {
        VectorFlash<string> eventData = FlashUtils.mySplit(str, "_");

        // The first token is taken as the command; tokens that match no case are ignored.
        var msg = eventData.shift();

        switch (msg) {
            case "playerAppear":
                playerAppear();
                break;
            case "startAtk":
                startAtk(true);
                break;
            case "stopAtk":
                startAtk(false);
                break;
            case "lazerAtk":
                lazerAtk();
                break;
            case "endSong":
                endSong();
                break;

        }



    }

    private void endSong() {
        ActorNormalLevelLogic ac = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;

        ac.logicEndLevel.onCompleteLastCheckpoint();
        
    }

    private void lazerAtk() {
        ActorNormalLevelLogic ac = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        ac.logicPlayers.lazerAtk();

        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50);
        flashHpBar();
    }
    private void flashHpBar() {
        BossFinal2 boss = MainGame.instance.gameSceneManager.gameScene.enemyManager.getFirst(typeof(BossFinal2)) as BossFinal2;
        if (boss == null) { return; }

        // The head kick-back plays only if some hero stands close to the boss.
        if (hasAtLeastOneHeroCloseEnough(boss)) {
            boss.animKickBackHead();
        }


    }
    private bool hasAtLeastOneHeroCloseEnough(BossFinal2 boss) {
        ActorNormalLevelLogic ac = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;

        VectorFlash<Actor> list = MainGame.instance.gameSceneManager.gameScene.heroManager.actorList;
        for (int i = 0; i < list.length; i++) {
            Hero p = list[i] as Hero;
            if (p == null) { continue; }

            if (isCloseEnough(p, boss)) { return true; }
        }

        return false;

    }

    /// <summary>
    /// Only horizontal distance is measured: a boss at x 500 and a hero at x 650 are 150 apart,
    /// under 200, so the hero counts as close.
    /// </summary>
    private bool isCloseEnough(Hero h, BossFinal2 boss) {
        float dist = boss.px - h.px;
        if (MathFlash.abs(dist) < 200) {
            return true;
        }
        return false;
    }


    private void startAtk(bool b) {
        ActorNormalLevelLogic ac = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        ac.logicPlayers.startAtk(b);
        // Particle emission is stopped on every full-power hero whether attacks are starting or
        // stopping.
        stopParticle();
    }

    private void stopParticle() {
        VectorFlash<Actor> list = MainGame.instance.gameSceneManager.gameScene.heroManager.actorList;
        for (int i = 0; i < list.length; i++) {
            Hero p = list[i] as Hero;
            if (p == null) { continue; }
            HeroParticuleComponentFullPower part = p.particuleComponent as HeroParticuleComponentFullPower;
            if (part == null) { continue; }
        
            part.isEmanating = false;

        }
        
    }

    private void playerAppear() {
        ActorNormalLevelLogic ac = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;

        // Resurrecting, granting full power and placing the players happen in that order before
        // the square explosion.
        ac.logicPlayers.resurrectAllPlayers();
        ac.logicPlayers.setFullPower();
        ac.logicPlayers.placeForLastBoss();

        createExplosionSquareAnim();

        // The progress view's music offset is set to the current jukebox time plus 1000.
        ac.ui.viewProgress.musicPositionOffset = timeline.getJukeboxPosition() + 1000f;


        // The credits are shown after a wait of 240 on this actor.
        CallbackWaitEffect.addWaitCallFctToActor(this, ac.logicStartLevel.showTillItsOverCredits, 240);

        JukeBox.playSound(ModelSoundEnum.SFX_HEX_TILLITS_OVER_PLAYER_SUPERMODE_ACTIVATE);
    }

    private void createExplosionSquareAnim() {
        uint color = 0xe7eded;
        FxConstructionSquareWallAnim s = FxConstructionWallAnim.createWallFullPowerFx(0, 154, color) as FxConstructionSquareWallAnim;
    }

    private void correctFrameOfAnim() {
        float timeMs = timeline.getTimeMs();
        // Timeline time is mapped to a frame at 60 frames per second, starting at frame 1; 2500 ms
        // gives round(1 + 150) = 151.
        int frame = Mathf.RoundToInt(1 + (timeMs / 1000) * 60);
        // At or past the last frame, the clip stops on its final frame and is hidden instead of
        // playing.
        if (frame >= renderComponent.animView.anim.totalFrames) {
            renderComponent.animView.gotoAndStop(renderComponent.animView.anim.totalFrames);
            renderComponent.animView.anim.visible = false;
        } else {
            renderComponent.animView.gotoAndPlay(frame);


        }


    }

    public static FxBossFinal3Intro create() {
        return new FxBossFinal3Intro();
    }


    /// <summary>
    /// Looks up the animation's child clip named "camFollowMc" each time it is read, and returns
    /// null if the child is not a MovieClip.
    /// </summary>
    public MovieClip camFollowMc {
        get { return ((renderComponent.animView.anim).getChildByName("camFollowMc") as MovieClip); }
    }


}
