// The game's saw on a rail: a spinning saw that runs along its direction and swings to and fro across it, hurting on touch, until it leaves the view.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// The rail goes along direction at speed; across it the saw swings widthRotate wide, speedRotate
/// degrees of swing a frame, starting at rotOffset; the saw spins rotateItselfSpeed a frame.
/// </summary>
public class SawOnRail : RoundSpikes
{
    public float speedRotate = 3f;
    public float widthRotate = 100f;
    public float rotateItselfSpeed = 0f;
    public float swing = 0f;
    private Point railPos = new Point();

    public SawOnRail() : base()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_SAW_ON_RAIL_ANIM);
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        hasFxOnStart = m.getBool(ModelParamEnum.SHOW_WARNING);
        swing = m.getNumber(ModelParamEnum.ROTATION_OFFSET);
        speedRotate = m.getNumber(ModelParamEnum.SPEED_ROTATE);
        widthRotate = m.getNumber(ModelParamEnum.WIDTH_ROTATE);
        rotateItselfSpeed = m.getNumber(ModelParamEnum.ROTRATE_ITSELF_SPEED);
        railPos.x = px;
        railPos.y = py;
        // The rail carries the saw; the swing is added on top each frame.
        physicComponent.vx = 0;
        physicComponent.vy = 0;
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        railPos.x += MyMath.myCos(direction) * speed * GameSpeed.getSpeed();
        railPos.y += MyMath.mySin(direction) * speed * GameSpeed.getSpeed();
        swing += speedRotate * GameSpeed.getSpeed();
        float offset = MyMath.mySin(swing) * widthRotate * 0.5f;
        px = railPos.x + MyMath.myCos(direction + 90) * offset;
        py = railPos.y + MyMath.mySin(direction + 90) * offset;
        renderComponent.animView.rotation += rotateItselfSpeed * GameSpeed.getSpeed();
        refresh();
    }

    public static new SawOnRail create()
    {
        return new SawOnRail();
    }
}
