// The game's pill: a capsule that hops on the beat, jumpDistance at a time along its rotation, flipping over on each hop, until it leaves the view.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// One hop each beat of bpm from the strike; invert sends it the other way. size 100 is a capsule
/// 100 long and 50 wide.
/// </summary>
public class Pills : Enemy
{
    public float bpm = 120f;
    public float rotation = 0f;
    public float scale = 1f;
    public bool invert = false;
    public bool autoShakeCam = false;
    public bool autoRotate = true;
    public float jumpDistance = 100f;

    private int numJumps = 0;
    private Point gotoPos = new Point();

    public Pills() : base()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_PILLS_ANIM);
        circleColComponent.destroyAndRemoveFromActor();
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
        gotoPos.x = px;
        gotoPos.y = py;
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        bpm = m.getNumber(ModelParamEnum.BPM);
        if (bpm <= 0)
        {
            bpm = 120f;
        }
        rotation = m.getNumber(ModelParamEnum.ROTATION_OFFSET);
        scale = m.getNumber(ModelParamEnum.SIZE) / 100f;
        invert = m.getBool(ModelParamEnum.INVERT);
        autoShakeCam = m.getBool(ModelParamEnum.AUTO_SHAKE_CAM);
        autoRotate = m.getBool(ModelParamEnum.AUTO_ROTATE);
        jumpDistance = m.getNumber(ModelParamEnum.JUMP_DISTANCE);
        gotoPos.x = px;
        gotoPos.y = py;
        refresh();
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        checkToJump();
        px += (gotoPos.x - px) * 0.3f * GameSpeed.getSpeed();
        py += (gotoPos.y - py) * 0.3f * GameSpeed.getSpeed();
        refresh();
        CollisionRectangleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, 2f * scale, scale, renderComponent.animView.rotation);
    }

    private void checkToJump()
    {
        if (!timeline.isWarningTimeComplete())
        {
            return;
        }
        int beat = MathFlash.floorInt(timeline.getTimeSinceStrike() / (60000f / bpm));
        while (numJumps < beat)
        {
            jump();
        }
    }

    private void jump()
    {
        numJumps++;
        float angle = invert ? rotation + 180 : rotation;
        gotoPos.x += MyMath.myCos(angle) * jumpDistance;
        gotoPos.y += MyMath.mySin(angle) * jumpDistance;
        if (autoShakeCam)
        {
            CameraFlash.mainCamera.kickbackIfNoOtherKickback(angle, 5);
        }
    }

    public override void refresh()
    {
        // Each hop turns the capsule half over.
        renderComponent.animView.rotation = rotation + (autoRotate ? numJumps * 180 : 0);
        renderComponent.animView.setScale(scale);
        base.refresh();
    }

    public static Pills create()
    {
        return new Pills();
    }
}
