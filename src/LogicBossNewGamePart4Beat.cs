/*
 * Sequences the boss's part-four moves: each public method is one step, such as a beat, an idle
 * punch, a transition to pacman or mario, pipe shooting or the wall bounce. The animation steps
 * first move the boss to the camera's starting position and stop bounce movement, then play their
 * animation with camera shake, kickback and flash. start adds the wall-bounce and pipe components
 * disabled, and the pipe and bounce steps are forwarded to them, so start must run before those
 * steps. Ceiling spikes roll their size, position and fall speed from the boss metaSpawn using a
 * running counter, so each drop gets different seeds.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;

public class LogicBossNewGamePart4Beat : ActorComponent
{

    /// <summary>
    /// Flipped at the end of each beat so successive beats tilt to alternate sides.
    /// </summary>
    public bool beatLeft;
    /// <summary>
    /// Running count of ceiling spikes, used to vary their random seeds.
    /// </summary>
    int stuffShooted;
    LogicBossNewGameBounceOnWall logicBossNewGameBounceOnWall;
    public LogicBossNewGamePipe logicBossNewGamePipe;
    private BossNewGame bossNewGame;

    public LogicBossNewGamePart4Beat(BossNewGame pBossNewGame)
    {
        bossNewGame = pBossNewGame;
    }

    public override void start()
    {
        base.start();
        logicBossNewGameBounceOnWall = actor.addComponent(new LogicBossNewGameBounceOnWall(bossNewGame)) as LogicBossNewGameBounceOnWall;
        logicBossNewGameBounceOnWall.enabled = false;

        logicBossNewGamePipe = actor.addComponent(new LogicBossNewGamePipe(bossNewGame)) as LogicBossNewGamePipe;
        logicBossNewGamePipe.enabled = false;
    }

    public void beatIntro()
    {
        placeAtIdlePos();
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_BEAT_INTRO_ANIM);
    }

    public void beat()
    {
        placeAtIdlePos();
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_BEAT_ANIM);
        actor.renderComponent.animView.isLooping = false;

        GameEffectPlayOnce ripple = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.BOSS_NEWGAME_FX_RIPPLE_ANIM, actor.px, actor.py);
        // Ripple is drawn in the back fx layer at the boss position, scaled 1.75.
        ripple.renderComponent.animView.setScale(1.75f);

        beatCamEffect();
        EffectShakeRotateUI.addToActor(actor, actor.renderComponent.animView.anim, 40f);
        // Tilt is 20 plus 20 times a random roll, negated when beatLeft is set.
        float rotVal = 20 + MathFlash.random() * 20;
        if (beatLeft)
        {
            actor.renderComponent.animView.rotation = -rotVal;
        }
        else
        {
            actor.renderComponent.animView.rotation = rotVal;
        }

        beatLeft = !beatLeft;
    }

    public void animToPacman()
    {
        placeAtIdlePos();
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PIPE_TO_PACMAN_ANIM);
        actor.renderComponent.animView.isLooping = false;
        // At frame 209 the camera gets the same kick as a left-wall hit.
        actor.renderComponent.animView.addCallbackOnFrame(new Callback<ModelSide>(CamEffectBounceOffWall, ModelSideEnum.LEFT), 209);
    }

    void CamEffectBounceOffWall(ModelSide i_Side)
    {
        logicBossNewGameBounceOnWall.camEffectBounceOffWall(i_Side);
    }

    public void animToMario()
    {
        placeAtIdlePos();
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PIPE_TO_MARIO_ANIM);
        actor.renderComponent.animView.isLooping = false;
    }

    public void animToPipeShoot()
    {
        logicBossNewGamePipe.animToShoot();

    }

    public void pipeShoot()
    {
        logicBossNewGamePipe.pipeShoot();
    }

    public void pipeEnd()
    {
        logicBossNewGamePipe.endPipeShoot();
    }

    public void startMovingLeftRight()
    {
        logicBossNewGamePipe.startMovingLeftRight();
    }

    public void createRippleThatDestroySpikes()
    {
        logicBossNewGamePipe.createRippleThatDestroySpikes();
        EffectShakeRotateUI.addToActor(actor, actor.renderComponent.animView.anim, 50f);
    }


    public void animToBounceOnWall()
    {
        placeAtIdlePos();
        logicBossNewGameBounceOnWall.animToStartBounce();
    }

    public void part4BounceOutToPipe()
    {
        logicBossNewGameBounceOnWall.bounceOutToPipe();
    }

    public void placeAtIdlePos()
    {
        actor.px = CameraFlash.mainCamera.startingPos.x;
        actor.py = CameraFlash.mainCamera.startingPos.y;
        // Stopping bounce movement here keeps any step from inheriting velocity or rotation from
        // the bounce phase.
        logicBossNewGameBounceOnWall.stopAllMovement();
    }

    public void beatCamEffect()
    {
        EffectShakeRotateUI.addToActor(actor, actor.renderComponent.animView.anim, 5f);
        EffectKickBackElastic.addToActor(CameraFlash.mainCamera, 0, 20, 10);
        EffectFlashColor el = EffectFlashColor.create(Utils.rgbToUint(255, 255, 255), 5);
        el.prct = 0.25f;
    }

    public void beatToIdle()
    {
        placeAtIdlePos();
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_BEAT_TO_IDLE_ANIM);
        // beatCamEffect fires now and again at frame 30; the squash comes at frame 57.
        actor.renderComponent.animView.addCallbackOnFrame(new Callback(beatCamEffect), 30);
        actor.renderComponent.animView.addCallbackOnFrame(new Callback(squashAllChild), 57);
        beatCamEffect();

    }

    /// <summary>
    /// Squashes every direct child of the animation with x scale +0.1, y scale -0.1, rotation speed
    /// 60 and two revolutions; null children are skipped.
    /// </summary>
    public void squashAllChild()
    {
        MovieClip mc = actor.renderComponent.animView.anim;
        for (int i = 0; i < mc.numChildren; i++)
        {
            DisplayObject child = mc.getChildAt(i);
            if (child == null)
            {
                continue;
            }

            EffectSquashUI effectSquash = EffectSquashUI.addToActorWithSpecificDisplayObj(actor, child);
            effectSquash.xScaleMax = 0.1f;
            effectSquash.yScaleMax = -0.1f;
            effectSquash.speedRot = 60;
            effectSquash.numRevolution = 2;
        }
    }

    public void idle()
    {
        placeAtIdlePos();
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_PUNCH_UP_ANIM);
        beatCamEffect();
        spikeBunchFromCeiling();
    }

    public void spikeBunchFromCeiling()
    {
        // Passes 2, so each call drops two spikes.
        shootLotsOfStuff(2);
    }

    void shootLotsOfStuff(float n)
    {

        for (int i = 0; i < n; i++)
        {
            shootSingularSpikeFromCeiling();
        }
    }

    void shootSingularSpikeFromCeiling()
    {
        // Counted before seeding, so the first spike uses seeds 4 for size and 1 for x, the second
        // 5 and 4.
        stuffShooted++;
        MetaSpawn mc = (actor as Spawn).metaSpawn;
        RoundSpikes s = RoundSpikes.create();

        float tempSize = MyMath.randomFromMetaSpawn(mc, 3 + stuffShooted);
        float tempPosX = MyMath.randomFromMetaSpawn(mc, stuffShooted * stuffShooted);
        float tempPosY = MyMath.randomFromMetaSpawn(mc, (stuffShooted + 1) * (stuffShooted + 1));
        // With tempSize 0.5 the spike is 50 + 40 * 0.5 = 70 wide and gets gravY 0.2 + 0.5 * 0.4 =
        // 0.4; a lower roll gives a smaller, faster-falling spike.
        s.size = 50 + 40 * (tempSize);
        s.px = CameraFlash.mainCamera.getRandomXInBounds(tempPosX);
        // Starts at rest, one size above the top of boundsFOV.
        s.py = CameraFlash.mainCamera.boundsFOV.top - s.size;
        s.physicComponent.vx = 0;
        s.physicComponent.vy = 0;
        s.physicComponent.gravY = 0.2f + (1 - tempSize) * 0.4f;
        // Out-of-bounds destruction is turned off for this spike, which starts above
        // boundsFOV.top.
        s.logicDestroyOutSideOfCamBounds.enabled = false;
        s.refresh();

    }
}
