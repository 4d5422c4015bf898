/*
 * Runs the boss's wall-bounce phase: a bounce-in animation, a scripted roll whose frames kick the
 * camera at each wall contact, a free bounce driven by a rebound component plus rotation, and a
 * bounce out to the pipe. start adds a LogicReboundOnWalls and a LogicRotate to the actor, both
 * disabled; startBounce enables them, and stopAllMovement disables them, zeroes velocity and
 * clears rotation. Spikes drawn in the roll animation as spike0, spike1, ... are hidden and
 * replaced by RoundSpikes actors at one roll frame, then shown again when the next roll starts.
 * start must run before the other methods, which all use the two components it creates.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine;

public class LogicBossNewGameBounceOnWall : ActorComponent
{
    private BossNewGame bossNewGame;
    LogicReboundOnWalls logicReboundsOnWall;
    LogicRotate logicRotate;

    public LogicBossNewGameBounceOnWall(BossNewGame pBossNewGame)
    {
        bossNewGame = pBossNewGame;
    }

    public override void start()
    {
        base.start();
        // Added disabled so the actor does not move until startBounce; every wall hit then comes
        // back through onBounceOffWall.
        logicReboundsOnWall = actor.addComponent(new LogicReboundOnWalls()) as LogicReboundOnWalls;
        logicReboundsOnWall.enabled = false;
        logicReboundsOnWall.callbackOnBounce = new Callback(onBounceOffWall);

        logicRotate = actor.addComponent(new LogicRotate()) as LogicRotate;
        logicRotate.enabled = false;
        logicRotate.rotateSpeed = 45;
    }

    public override void destroy()
    {
        // Relies on start having created both components.
        base.destroy();
        logicReboundsOnWall.destroyAndRemoveFromActor();
        logicReboundsOnWall = null;

        logicRotate.destroyAndRemoveFromActor();
        logicRotate = null;
    }

    void onBounceOffWall()
    {
        camEffectBounceOffWall(logicReboundsOnWall.lastSideBouncedOff);
    }
    public void camEffectBounceOffWall(ModelSide modelSide)
    {
        // The kick follows the side's angle: for an angle of 0, cos is 1 and sin is 0, so the
        // camera gets an elastic kick of (50, 0), plus a white flash at 25%.
        float p = MyMath.myCos(modelSide.getAngle());
        float vp = MyMath.mySin(modelSide.getAngle());
        EffectKickBackElastic.addToActor(CameraFlash.mainCamera, p * 50, vp * 50, 25f);
        EffectFlashColor el = EffectFlashColor.create(Utils.rgbToUint(255, 255, 255), 5);
        el.prct = 0.25f;
    }

    public void animToStartBounce()
    {
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_JUMP_BOUNCE_IN_ANIM);
        // When the bounce-in animation ends, startRoll takes over; until then movement is stopped.
        actor.renderComponent.animView.addEndCallback(new Callback(startRoll));
        stopAllMovement();
    }

    public void startRoll()
    {
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_ROLLONWALL_ANIM);
        // Frames 30, 60, 87, 115, 140 and 216 are wall contacts with a camera kick and squash;
        // frame 170 releases the spikes.
        actor.renderComponent.animView.addCallbackOnFrame(new Callback<ModelSide>(onRollToWall, ModelSideEnum.UP), 30);
        actor.renderComponent.animView.addCallbackOnFrame(new Callback<ModelSide>(onRollToWall, ModelSideEnum.LEFT), 60);
        actor.renderComponent.animView.addCallbackOnFrame(new Callback<ModelSide>(onRollToWall, ModelSideEnum.DOWN), 87);
        actor.renderComponent.animView.addCallbackOnFrame(new Callback<ModelSide>(onRollToWall, ModelSideEnum.RIGHT), 115);
        actor.renderComponent.animView.addCallbackOnFrame(new Callback<ModelSide>(onRollToWall, ModelSideEnum.UP), 140);

        actor.renderComponent.animView.addCallbackOnFrame(new Callback(onRollToWallLast), 170);
        actor.renderComponent.animView.addCallbackOnFrame(new Callback<ModelSide>(onRollToWall, ModelSideEnum.DOWN), 216);
        // The roll plays once, centered on the camera's starting position, and opens with a
        // right-side kick.
        actor.renderComponent.animView.isLooping = false;
        actor.px = CameraFlash.mainCamera.startingPos.x;
        actor.py = CameraFlash.mainCamera.startingPos.y;
        // Spikes hidden by an earlier onRollToWallLast are made visible so every roll starts with
        // all of them drawn.
        resetAllChildrenToVisible();
        camEffectBounceOffWall(ModelSideEnum.RIGHT);
    }

    void resetAllChildrenToVisible()
    {
        MovieClip rollMc = actor.renderComponent.animView.anim.getChildByName("rollMc") as MovieClip;
        if (rollMc == null)
        {
            return;
        }
        // Same numbering walk as onRollToWallLast: it stops at the first missing spike index.
        DisplayObject child = rollMc.getChildByName("spike0");
        int ii = 0;
        while (child != null)
        {
            child.visible = true;
            ii++;
            child = rollMc.getChildByName("spike" + ii);
        }
    }

    void onRollToWallLast()
    {
        MovieClip rollMc = actor.renderComponent.animView.anim.getChildByName("rollMc") as MovieClip;
        if (rollMc == null)
        {
            return;
        }
        DisplayObject child = rollMc.getChildByName("spike0");
        int ii = 0;
        while (child != null)
        {
            createSpikeFromMc(child, ii);
            ii++;
            child = rollMc.getChildByName("spike" + ii);
        }
    }

    void createSpikeFromMc(DisplayObject mc, int i)
    {
        mc.visible = false;
        RoundSpikes spike = RoundSpikes.create();
        // World position is the actor position plus the parent's offset plus the spike's own
        // offset, one parent level deep.
        float x = actor.px + mc.parent.x + mc.x;
        float y = actor.py + mc.parent.y + mc.y;
        spike.px = x;
        spike.py = y;
        // Horizontal speed scales with the spike's offset and flips its sign: at x = 100 with a
        // roll of 0.5, vx = 100 * 0.5 * -0.05 = -2.5. Each spike uses index i here and 2i + 1 for
        // vy.
        spike.physicComponent.vx = mc.x * MyMath.randomFromMetaSpawn(bossNewGame.metaSpawn, i) * -0.05f;
        // Vertical speed runs from -5 to -10 and the positive gravY then pulls the spike back.
        spike.physicComponent.vy = MyMath.randomFromMetaSpawn(bossNewGame.metaSpawn, i * 2 + 1) * -5 - 5;
        spike.physicComponent.gravY = 0.5f;
        // Size 60 with no start effect; refresh applies the settings.
        spike.size = 60;
        spike.hasFxOnStart = false;
        spike.refresh();
    }

    void onRollToWall(ModelSide modelSide)
    {
        camEffectBounceOffWall(modelSide);
        MovieClip rollMc = actor.renderComponent.animView.anim.getChildByName("rollMc") as MovieClip;
        if (rollMc != null)
        {
            EffectSquashUI.squashAllChild(actor, rollMc);
        }
    }

    public void startBounce()
    {
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_JUMP_BOUNCE_LOOP_ANIM);


        // Starts at the right edge at camera height with speed proportional to the bounds: a width
        // of 1060 gives vx = -1060 / 26.5 = -40, and a height of 540 gives vy = -540 / 54 = -10.
        float w = logicReboundsOnWall.bounds.width;
        float h = logicReboundsOnWall.bounds.height;
        actor.px = logicReboundsOnWall.bounds.right;
        actor.py = CameraFlash.mainCamera.py;
        actor.physicComponent.vx = -(w / 26.5f);
        actor.physicComponent.vy = -(h / 54f);
        logicReboundsOnWall.enabled = true;
        logicRotate.enabled = true;
    }

    public void animToEndBounce()
    {
        stopAllMovement();
    }

    public void stopAllMovement()
    {
        logicReboundsOnWall.enabled = false;
        logicRotate.enabled = false;
        actor.physicComponent.vx = 0;
        actor.physicComponent.vy = 0;
        // Clears the view rotation left from LogicRotate along with the velocity.
        actor.renderComponent.animView.rotation = 0;
    }

    public void bounceOutToPipe()
    {
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_JUMP_BOUNCE_OUT_PIPE_ANIM);
        // Kicks the camera as for a right-wall hit, then parks the actor at the right edge at
        // camera height.
        camEffectBounceOffWall(ModelSideEnum.RIGHT);
        stopAllMovement();
        actor.px = logicReboundsOnWall.bounds.right;
        actor.py = CameraFlash.mainCamera.py;


    }
}
