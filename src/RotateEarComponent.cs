// The first boss's ear: turns one ear clip of the boss, easing its turning speed toward a goal, and fires squares from it.
/// <summary>
/// Each update the turning speed moves speedRotationEase of the way to speedGoto, the ear turns by
/// it, and the clip shows the ear's rotation. Shots leave the ear's tip along its rotation.
/// </summary>
public class RotateEarComponent : ActorComponent
{
    public const float SHOT_SPEED = 6f;
    public const float TRIPLE_SHOT_SPREAD = 15f;

    public DisplayObject ear;
    public float rotation = 0f;
    public float speedRotation = 0f;
    public float speedGoto = 0f;
    public float speedRotationEase = 0.1f;

    public RotateEarComponent(DisplayObject pEar)
    {
        ear = pEar;
    }

    public override void update()
    {
        base.update();
        speedRotation += (speedGoto - speedRotation) * speedRotationEase * GameSpeed.getSpeed();
        rotation += speedRotation * GameSpeed.getSpeed();
        ear.rotation = rotation;
    }

    public void show(bool value)
    {
        ear.visible = value;
    }

    public void shoot()
    {
        shootAt(rotation);
        EffectKickBackUI.addToActor(actor, ear, MyMath.myCos(rotation) * -15, MyMath.mySin(rotation) * -15);
    }

    public void tripleShot()
    {
        shootAt(rotation - TRIPLE_SHOT_SPREAD);
        shootAt(rotation);
        shootAt(rotation + TRIPLE_SHOT_SPREAD);
    }

    private void shootAt(float angle)
    {
        Square s = Square.create();
        // The ear sits in the boss's clip, so its place is scaled by the boss's drawn scale.
        s.px = actor.px + ear.x * actor.renderComponent.animView.scaleX;
        s.py = actor.py + ear.y * actor.renderComponent.animView.scaleY;
        s.physicComponent.vx = MyMath.myCos(angle) * SHOT_SPEED;
        s.physicComponent.vy = MyMath.mySin(angle) * SHOT_SPEED;
        s.prctChanceToAim = 0;
        s.showAppearFx = false;
    }

    public static RotateEarComponent addToActor(Actor actor, DisplayObject ear)
    {
        RotateEarComponent c = new RotateEarComponent(ear);
        actor.addComponent(c);
        return c;
    }
}
