// The game's cave spikes: a row of spikes that shoots out of one whole side of the view at the strike and pulls back after its outro.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// The row covers the side's edge over length (the whole edge unless a narrower kind sets it) and
/// reaches depth into the view; it hurts from the strike to the outro.
/// </summary>
public class CavernSpikes : Spawn
{
    public ModelSide modelSide = ModelSideEnum.DOWN;
    public float length = 3000f;
    public float depth = 80f;

    public CavernSpikes()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_CAVERN_SPIKES_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 61, 70, 71);
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        modelSide.setToCenterOfEdge(this);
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
        refresh();
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        if (timeline.isWarningTimeComplete() && !timeline.isIdleTimeComplete())
        {
            // The band's centre is half its depth inside the edge.
            float inward = modelSide.getOpposite().getAngle();
            float cx = px + MyMath.myCos(inward) * depth * 0.5f;
            float cy = py + MyMath.mySin(inward) * depth * 0.5f;
            CollisionRectangleComponent.attackTargets(this, Hero.allCollisionEnemy, cx, cy, length / 50f, depth / 50f, modelSide.getAngle() + 90);
        }
    }

    public override void refresh()
    {
        // The spikes point from their edge into the view.
        renderComponent.animView.rotation = modelSide.getOpposite().getAngle() + 90;
        base.refresh();
    }

    public static CavernSpikes create()
    {
        return new CavernSpikes();
    }
}
