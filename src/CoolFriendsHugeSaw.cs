// The game's huge saw: a saw as tall as half the view that, once struck, rolls across the view at its height over the outro, left to right or reversed.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class CoolFriendsHugeSaw : Spawn
{
    public const float RADIUS = 180f;

    public bool reversed = false;

    public CoolFriendsHugeSaw() : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_COOL_FRIENDS_HUGE_SAW_ANIM);
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.boundsFOV.left - RADIUS;
        py = CameraFlash.mainCamera.boundsFOV.bottom - RADIUS;
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        reversed = m.getBool(ModelParamEnum.REVERSED);
        refresh();
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        if (timeline.isIdleTimeComplete())
        {
            destroy();
            return;
        }
        // Waits off the view on its starting side through the warning.
        float prct = timeline.isWarningTimeComplete() ? 1f - timeline.getTimeLeftOutroPrct() : 0f;
        if (reversed)
        {
            prct = 1f - prct;
        }
        float left = CameraFlash.mainCamera.boundsFOV.left - RADIUS;
        float right = CameraFlash.mainCamera.boundsFOV.right + RADIUS;
        px = left + (right - left) * prct;
        renderComponent.animView.rotation += (reversed ? -5 : 5) * GameSpeed.getSpeed();
        refresh();
        if (timeline.isWarningTimeComplete())
        {
            CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, RADIUS, 0, 0);
        }
    }

    public static CoolFriendsHugeSaw create()
    {
        return new CoolFriendsHugeSaw();
    }
}
