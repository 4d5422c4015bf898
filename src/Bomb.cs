// The game's bomb: drops onto its spot, blinks while it warns, then blows up in a ring that hurts until its outro.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// The blast is a circle RADIUS across the bomb's spot, live from the strike to the outro.
/// </summary>
public class Bomb : Spawn
{
    public const float RADIUS = 120f;

    public Bomb()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_BOMB_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 61, 70, 71);
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 0), 100);
        py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 1), 100);
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 10, 10);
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
            CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, RADIUS, 0, 0);
        }
    }

    public static Bomb create()
    {
        return new Bomb();
    }
}
