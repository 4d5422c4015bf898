// The game's triangle squid: swims into the view from one side in strokes, a push every stroke that then fades, and hurts on touch.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// speed is the time between strokes in ms (1000 by default); each stroke pushes it STROKE_SPEED
/// toward the other side, and the push fades by DRAG each frame.
/// </summary>
public class TriangleSquid : Enemy
{
    public const float STROKE_SPEED = 12f;
    public const float DRAG = 0.95f;

    public float speed = 1000f;
    public ModelSide modelSide = ModelSideEnum.RIGHT;
    private int numStrokes = 0;

    public TriangleSquid() : base()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_TRIANGLE_SQUID_ANIM);
        physicComponent = PhysicComponent.addToActor(this);
        circleColComponent.circleCol.radius = 30;
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        modelSide.setPosOfActorRandomAwayFromBound(this, 100);
        modelSide.setToCamEdge(this);
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        modelSide = m.getSide();
        if (modelSide.hasToPickRandomSide)
        {
            modelSide = ModelSideEnum.pickRandomSide(MyMath.randomFromMetaSpawn(metaSpawn, 2));
        }
        base.applyParams(m);
        modelSide.setToCamEdge(this);
        speed = m.getNumber(ModelParamEnum.SPEED);
        if (speed <= 0)
        {
            speed = 1000f;
        }
        // The tip points the way it swims.
        renderComponent.animView.rotation = modelSide.getOpposite().getAngle();
        refresh();
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        int stroke = MathFlash.floorInt(timeline.getTimeSinceStrike() / speed) + 1;
        if (timeline.isWarningTimeComplete() && numStrokes < stroke)
        {
            numStrokes = stroke;
            modelSide.getOpposite().setVelocity(physicComponent, STROKE_SPEED);
        }
        physicComponent.vx *= DRAG;
        physicComponent.vy *= DRAG;
    }

    public static TriangleSquid create()
    {
        return new TriangleSquid();
    }
}
