// The game's saw wheel: NUM_SAWS saws around a point that, once struck, turn around it, hurting on touch until the outro.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// A spawn sitting on the camera centre that carries a wheel of saws. Its starting angle comes from
/// the params. Between the strike and the end of the idle time, each update advances rotation by
/// rotSpeed scaled by game speed. It then turns the visual to match and tests one hit circle for
/// each saw, spaced evenly around the centre at DIST_FROM_CENTER.
/// </summary>
public class CoolFriendsSawGroup : Spawn
{
    public const int NUM_SAWS = 4;
    public const float DIST_FROM_CENTER = 150f;
    public const float SAW_RADIUS = 40f;

    public float rotation = 0f;
    public float rotSpeed = 2f;

    public CoolFriendsSawGroup() : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_COOL_FRIENDS_SAW_GROUP_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 61, 70, 71);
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
        // The offset becomes the first saw's angle, and refresh shows it before the strike.
        rotation = m.getNumber(ModelParamEnum.ROTATION_OFFSET);
        refresh();
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        // Before the strike and after the idle time the wheel stands still and hurts nothing.
        if (!timeline.isWarningTimeComplete() || timeline.isIdleTimeComplete())
        {
            return;
        }
        rotation += rotSpeed * GameSpeed.getSpeed();
        refresh();
        for (int i = 0; i < NUM_SAWS; i++)
        {
            // With 4 saws and rotation 10, the saws sit at 10, 100, 190 and 280.
            float a = rotation + i * 360f / NUM_SAWS;
            CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, px + MyMath.myCos(a) * DIST_FROM_CENTER, py + MyMath.mySin(a) * DIST_FROM_CENTER, SAW_RADIUS, 0, 0);
        }
    }

    public override void refresh()
    {
        base.refresh();
        // Keeps the drawn wheel at the same angle as the hit circles.
        renderComponent.animView.rotation = rotation;
    }

    public static CoolFriendsSawGroup create()
    {
        return new CoolFriendsSawGroup();
    }
}
