// The game's fighter kick: the fighter waits on one edge of the view through the warning, then shoots across it at the strike.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// Harmless while it warns; from the strike it crosses the view at speed, away from the edge it
/// stands on, and goes once it leaves. The other fighter attacks differ only in art, speed, size
/// and edge.
/// </summary>
public class LuiKangKick : Enemy
{
    public float speed = 25f;
    public float radius = 60f;
    public bool fromBottom = false;
    public ModelSide modelSide = ModelSideEnum.LEFT;

    public LuiKangKick() : base()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_LUIKANG_KICK_ANIM);
        physicComponent = PhysicComponent.addToActor(this);
        circleColComponent.circleCol.radius = radius;
        circleColComponent.enabled = false;
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        // The seeded random picks the edge, so replays match.
        if (fromBottom)
        {
            modelSide = ModelSideEnum.DOWN;
        }
        else
        {
            modelSide = MyMath.randomFromMetaSpawn(metaSpawn, 2) < 0.5f ? ModelSideEnum.LEFT : ModelSideEnum.RIGHT;
        }
        modelSide.setPosOfActorRandomAwayFromBound(this, 100);
        modelSide.setToCamEdge(this);
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        modelSide.setToCamEdge(this);
        // Faces the way it will go.
        renderComponent.animView.scaleX = modelSide.isRight ? -1 : 1;
        refresh();
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();
        circleColComponent.circleCol.radius = radius;
        circleColComponent.enabled = true;
        modelSide.getOpposite().setVelocity(physicComponent, speed);
    }

    public static LuiKangKick create()
    {
        return new LuiKangKick();
    }
}
