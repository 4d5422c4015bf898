// The game's clash cannon: a cannon on its point, aimed along its rotation, that fires spiked balls every SHOOT_DELAY ms from its strike until its outro.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// A spawn on the camera centre, aimed by a rotation from the params, that fires from its strike
/// until its idle time ends. Each update works out how many shots should have left by now from the
/// time since the strike. It fires the missing ones through shoot, counting them in numShots. shoot
/// launches a RoundSpikes ball from the cannon's point along the rotation and kicks the cannon
/// back.
/// </summary>
public class FxClashCannon : Spawn
{
    public const float SHOOT_DELAY = 500f;
    public const float SHOT_SPEED = 6f;

    public float rotation = 0f;
    public ModelFlashAnimation ammoAnim = ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_10_ANIM;
    /// <summary>
    /// Shots already fired, compared each frame with the count due, so none is repeated or skipped.
    /// </summary>
    private int numShots = 0;

    public FxClashCannon() : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.FX_CLASH_CANNON_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 61, 70, 71);
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        rotation = m.getNumber(ModelParamEnum.ROTATION_OFFSET);
        ModelFlashAnimation anim = m.getFlashAnimStr("visual");
        // Without a visual param the default spiked-ball art stays.
        if (!anim.isNull)
        {
            ammoAnim = anim;
        }
        refresh();
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        if (!timeline.isWarningTimeComplete() || timeline.isIdleTimeComplete())
        {
            return;
        }
        // At 1200 ms after the strike this is floor(2.4) + 1 = 3, so the first shot leaves at the
        // strike itself.
        int shot = MathFlash.floorInt(timeline.getTimeSinceStrike() / SHOOT_DELAY) + 1;
        // A loop, not a single shot, so a long frame that passes more than one SHOOT_DELAY still
        // fires every shot due.
        while (numShots < shot)
        {
            numShots++;
            shoot();
        }
    }

    private void shoot()
    {
        RoundSpikes ball = new RoundSpikes();
        ball.modelFlashAnim = ammoAnim;
        ball.hasFxOnStart = false;
        ball.size = 40;
        ball.px = px;
        ball.py = py;
        // Velocity is SHOT_SPEED along the rotation; rotation 0 gives vx 6 and vy 0.
        ball.physicComponent.vx = MyMath.myCos(rotation) * SHOT_SPEED;
        ball.physicComponent.vy = MyMath.mySin(rotation) * SHOT_SPEED;
        ball.refresh();
        // Pushes the cannon 10 against the shot's direction.
        EffectKickBack.addToActor(this, MyMath.myCos(rotation) * -10, MyMath.mySin(rotation) * -10);
    }

    public override void refresh()
    {
        base.refresh();
        renderComponent.animView.rotation = rotation;
    }

    public static FxClashCannon create()
    {
        return new FxClashCannon();
    }
}
