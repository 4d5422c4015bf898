// The game's shrinking ring: a ring that closes in on its centre; once struck its rim hurts while it keeps closing.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// The radius runs from START_RADIUS at the warning's start to END_RADIUS at the strike, then on to
/// 0 over the outro; heroes within RIM of the rim are hit after the strike.
/// </summary>
public class RingShrink : Spawn
{
    public const float START_RADIUS = 800f;
    public const float END_RADIUS = 200f;
    public const float RIM = 30f;
    // The art is a ring 100 across at scale 1.
    public const float ART_RADIUS = 50f;

    public float radius = START_RADIUS;

    public RingShrink()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_RING_SHRINK_ANIM);
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        if (timeline.isBeforeWarning())
        {
            radius = START_RADIUS;
        }
        else if (timeline.isInWarningTime())
        {
            radius = END_RADIUS + (START_RADIUS - END_RADIUS) * timeline.getTimeLeftWarningPrct();
        }
        else if (!timeline.isIdleTimeComplete())
        {
            radius = END_RADIUS * timeline.getTimeLeftOutroPrct();
            hitOnRim();
        }
        else
        {
            destroy();
            return;
        }
        refresh();
    }

    private void hitOnRim()
    {
        VectorFlash<CollisionCircleComponent> targets = Hero.allCollisionEnemy;
        for (int i = 0; i < targets.length; i++)
        {
            CollisionCircleComponent target = targets[i];
            if (target.actor.destroyed || !target.enabled)
            {
                continue;
            }
            float dx = target.actor.px - px;
            float dy = target.actor.py - py;
            float dist = (float)System.Math.Sqrt(dx * dx + dy * dy);
            if (MathFlash.abs(dist - radius) <= RIM + target.circleCol.radius)
            {
                target.onHitByTarget(this);
            }
        }
    }

    public override void refresh()
    {
        base.refresh();
        renderComponent.animView.setScale(radius / ART_RADIUS);
    }

    public static RingShrink create()
    {
        return new RingShrink();
    }
}
