// The game's four-way laser: four laser arms out of one point, a cross, that may turn on itself once struck.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// The four arms are two beams at angle and angle + 90 through the centre; after the strike the
/// cross turns rotateItselfSpeed degrees a frame.
/// </summary>
public class Laser4 : Beam
{
    public float rotateItselfSpeed = 0f;

    public Laser4() : base()
    {
        modelAnim = ModelFlashAnimationEnum.ENEMY_LASER_4_ANIM;
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        rotateItselfSpeed = m.getNumber(ModelParamEnum.ROTRATE_ITSELF_SPEED);
    }

    public override void update()
    {
        if (!destroyed && timeline.isWarningTimeComplete())
        {
            angle += rotateItselfSpeed * GameSpeed.getSpeed();
            refresh();
        }
        base.update();
    }

    protected override void HandleCollision()
    {
        base.HandleCollision();
        CollisionRectangleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, LENGTH / 50f, radius * 2f * scale / 50f, angle + 90);
    }

    public static Laser4 create()
    {
        return new Laser4();
    }
}
