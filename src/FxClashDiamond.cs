// The game's clash diamond: a spiked ball that, once struck, loops around its point on a wide ellipse, hurting on touch until its outro.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// The loop is xDistance by yDistance around the point, turning speedRotX and speedRotY degrees a
/// frame; size 100 is a ball 100 across.
/// </summary>
public class FxClashDiamond : Spawn
{
    public EffectRotate effectRotate;
    public float size = 100f;

    public FxClashDiamond() : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_10_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 61, 70, 71);
        effectRotate = EffectRotate.addToActor(this);
        effectRotate.enabled = false;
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
        effectRotate.speedRotX = m.getNumber(ModelParamEnum.SPEED_ROT_X);
        effectRotate.speedRotY = m.getNumber(ModelParamEnum.SPEED_ROT_Y);
        effectRotate.xDistance = m.getNumber(ModelParamEnum.X_DISTANCE);
        effectRotate.yDistance = m.getNumber(ModelParamEnum.Y_DISTANCE);
        size = m.getNumber(ModelParamEnum.SIZE);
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
        bool isLive = timeline.isWarningTimeComplete() && !timeline.isIdleTimeComplete();
        effectRotate.enabled = isLive;
        if (isLive)
        {
            refresh();
            CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, size * 0.5f, 0, 0);
        }
    }

    public override void refresh()
    {
        base.refresh();
        renderComponent.animView.setScale(size / 100f);
    }

    public static FxClashDiamond create()
    {
        return new FxClashDiamond();
    }
}
