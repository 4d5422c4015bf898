// The game's hexagon line: a line of hexagons laid across the view at an angle, live from its strike until its outro ends.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// The line runs through its point along its rotation, THICKNESS across; its visual may play the
/// line the other way round.
/// </summary>
public class FxHexagonLine : Spawn
{
    public const float LENGTH = 3000f;
    public const float THICKNESS = 60f;

    public FxHexagonLine() : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.FX_HEGAGON_LINE_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 1, 60, 61);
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
        renderComponent.animView.rotation = m.getNumber(ModelParamEnum.ROTATION_OFFSET);
        ModelFlashAnimation anim = m.getFlashAnimStr("visual");
        if (!anim.isNull)
        {
            renderComponent.setAnim(anim);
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
        if (timeline.isWarningTimeComplete() && !timeline.isIdleTimeComplete())
        {
            CollisionRectangleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, LENGTH / 50f, THICKNESS / 50f, renderComponent.animView.rotation);
        }
    }

    public static FxHexagonLine create()
    {
        return new FxHexagonLine();
    }
}
