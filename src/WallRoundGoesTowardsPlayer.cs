// The game's round-topped wall: a wall out of one side of the view that slides along that side toward the nearest hero, through its warning and while it hurts.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// Moves at most SLIDE_SPEED a frame along its edge, so a hero who keeps moving can outrun it.
/// </summary>
public class WallRoundGoesTowardsPlayer : Wall
{
    public const float SLIDE_SPEED = 4f;

    public WallRoundGoesTowardsPlayer() : base()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_WALL_ROUND_ANIM);
    }

    public override void update()
    {
        if (!destroyed && !timeline.isIdleTimeComplete())
        {
            slide();
        }
        base.update();
    }

    /// <summary>
    /// Moves the wall along its edge; this kind follows the nearest hero.
    /// </summary>
    protected virtual void slide()
    {
        Actor hero = getNearestHero();
        if (hero == null)
        {
            return;
        }
        if (modelSide.isVertical)
        {
            px += MathFlash.max(-SLIDE_SPEED, MathFlash.min(SLIDE_SPEED, hero.px - px)) * GameSpeed.getSpeed();
        }
        else
        {
            py += MathFlash.max(-SLIDE_SPEED, MathFlash.min(SLIDE_SPEED, hero.py - py)) * GameSpeed.getSpeed();
        }
        refresh();
    }

    private Actor getNearestHero()
    {
        Actor nearest = null;
        float best = float.MaxValue;
        VectorFlash<CollisionCircleComponent> targets = Hero.allCollisionEnemy;
        for (int i = 0; i < targets.length; i++)
        {
            Actor hero = targets[i].actor;
            if (hero.destroyed)
            {
                continue;
            }
            float d = modelSide.isVertical ? MathFlash.abs(hero.px - px) : MathFlash.abs(hero.py - py);
            if (d < best)
            {
                best = d;
                nearest = hero;
            }
        }
        return nearest;
    }

    public static WallRoundGoesTowardsPlayer create()
    {
        return new WallRoundGoesTowardsPlayer();
    }
}
