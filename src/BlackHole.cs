// The game's black hole: a round zone that grows in while it warns, then swallows whoever touches it until its outro.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// size is the hole's diameter (180 by default); speed turns its swirl; unless told not to, the
/// screen flashes white at the strike.
/// </summary>
public class BlackHole : Spawn
{
    public float size = 180f;
    public float speed = 1f;
    public bool isFlashWhite = true;

    public BlackHole()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_BLACK_HOLE_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 61, 70, 71);
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 0), 100);
        py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 1), 100);
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        size = m.getNumber(ModelParamEnum.SIZE);
        speed = m.getNumber(ModelParamEnum.SPEED);
        isFlashWhite = !m.getBool(ModelParamEnum.DONT_FLASH_WHITE);
        refresh();
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();
        if (isFlashWhite)
        {
            EffectFlashColor.create(0xffffff, 10);
        }
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        renderComponent.animView.rotation += speed * GameSpeed.getSpeed();
        if (timeline.isWarningTimeComplete() && !timeline.isIdleTimeComplete())
        {
            CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, size * 0.5f, 0, 0);
        }
    }

    public override void refresh()
    {
        base.refresh();
        // The art is drawn 360 across at scale 1.
        renderComponent.animView.setScale(size / 360f);
    }

    public static BlackHole create()
    {
        return new BlackHole();
    }
}
