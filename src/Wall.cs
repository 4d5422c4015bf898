// The game's wall hazard: a thick slab that rises from one side of the view across it, warning first, then hurting until its outro.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// The slab runs from the side's edge along the side's angle, at a random place along that edge
/// unless a position is given; size 100 is scale 1, a slab 100 thick.
/// </summary>
public class Wall : Spawn
{
    public const float LENGTH = 3000f;
    public const float THICKNESS = 100f;

    public ModelSide modelSide = ModelSideEnum.DOWN;
    public float scale = 1f;
    public float rotationOffset = 0f;
    public bool autoShakeCam = true;

    public Wall()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_WALL_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 91, 100, 101);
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
        // A side still to be picked is drawn from the spawn's seeded random, so replays match.
        if (modelSide.hasToPickRandomSide)
        {
            modelSide = ModelSideEnum.pickRandomSide(MyMath.randomFromMetaSpawn(metaSpawn, 2));
        }
        base.applyParams(m);
        modelSide.setToCamEdge(this);
        // Kinds without these parameters keep scale 1 and the camera shake.
        if (m.hasParam(ModelParamEnum.SIZE))
        {
            scale = m.getNumber(ModelParamEnum.SIZE) / 100f;
        }
        if (m.hasParam(ModelParamEnum.AUTO_SHAKE_CAM))
        {
            autoShakeCam = m.getBool(ModelParamEnum.AUTO_SHAKE_CAM);
        }
        refresh();
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();
        if (autoShakeCam)
        {
            // The camera is kicked the way the wall travels.
            CameraFlash.mainCamera.kickbackIfNoOtherKickback(modelSide.getOpposite().getAngle(), 30 * scale);
        }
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
            CollisionRectangleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, LENGTH / 50f, THICKNESS * scale / 50f, modelSide.getAngle() + rotationOffset);
        }
    }

    public override void refresh()
    {
        renderComponent.animView.rotation = modelSide.getAngle() + rotationOffset;
        renderComponent.animView.scaleY = scale;
        base.refresh();
    }

    public static Wall createWall()
    {
        return new Wall();
    }
}
