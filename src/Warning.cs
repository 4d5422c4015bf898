// The game's warning sign: a harmless marker on one side of the view telling where something is about to come from.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// Sits on its side's edge, pointing into the view; size 100 is scale 1. It only shows, so it has
/// no collision.
/// </summary>
public class Warning : Spawn
{
    public ModelSide modelSide = ModelSideEnum.LEFT;
    public float size = 100f;

    public Warning()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_WARNING_CONE_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 61, 70, 71);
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
        size = m.getNumber(ModelParamEnum.SIZE);
        refresh();
    }

    public override void refresh()
    {
        base.refresh();
        // Points from its edge into the view.
        renderComponent.animView.rotation = modelSide.getOpposite().getAngle();
        renderComponent.animView.setScale(size / 100f);
    }

    public static Warning create()
    {
        return new Warning();
    }
}
