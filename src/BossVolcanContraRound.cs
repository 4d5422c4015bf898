// The volcano boss's falling ball: a spiked ball that drops from above the view onto its spot when its warning ends and then bounces on the water, or splashes and goes if told to.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// Harmless and out of sight while it warns; at the strike it falls from the top edge at its x.
/// size is its diameter (100 by default).
/// </summary>
public class BossVolcanContraRound : Enemy
{
    public const float GRAVITY = 0.5f;

    public float size = 100f;
    public LogicStayOnTopOfWaterBossVolcanAtk logicWater;

    public BossVolcanContraRound() : base()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_ANIM);
        physicComponent = PhysicComponent.addToActor(this);
        logicWater = new LogicStayOnTopOfWaterBossVolcanAtk(this);
        addComponent(logicWater);
        logicWater.enabled = false;
        logicDestroyOutSideOfCamBounds.enabled = false;
        circleColComponent.enabled = false;
        renderComponent.animView.anim.visible = false;
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 0), 100);
        py = CameraFlash.mainCamera.boundsFOV.top - size * 0.5f;
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        if (m.getNumber(ModelParamEnum.SIZE) > 0)
        {
            size = m.getNumber(ModelParamEnum.SIZE);
        }
        logicWater.destroyOnHit = m.getBool(ModelParamEnum.BOSS_VOLCAN_SPLASH);
        refresh();
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();
        py = CameraFlash.mainCamera.boundsFOV.top - size * 0.5f;
        physicComponent.gravY = GRAVITY;
        renderComponent.animView.anim.visible = true;
        circleColComponent.enabled = true;
        logicWater.enabled = true;
        logicDestroyOutSideOfCamBounds.enabled = true;
        refresh();
    }

    public override void refresh()
    {
        renderComponent.animView.setScale(size / 100f);
        circleColComponent.circleCol.radius = size * 0.5f;
        base.refresh();
    }

    public static BossVolcanContraRound create()
    {
        return new BossVolcanContraRound();
    }
}
