/// <summary>
/// Gives the actor a collision circle of radius 60 aimed at the hero's collision list when it
/// starts, and adds that circle to the shared Enemy.allCollision list. On destroy it takes that
/// entry back out. The collision callback does nothing.
/// </summary>
public class LogicHitHero : ActorComponent
{
    private CollisionCircleComponent circleColComponent;

    public LogicHitHero()
    {
    }

    public override void start()
    {
        base.start();
        circleColComponent = CollisionCircleComponent.addToActor(actor);
        circleColComponent.callbackOnCollision = new Callback(onCollision);
        circleColComponent.setTargets(Hero.allCollisionEnemy);
        circleColComponent.circleCol.radius = 60f;
        Enemy.allCollision.push(circleColComponent);
    }

    public override void destroy()
    {
        base.destroy();
        // Only the first entry that matches is spliced out, and the loop stops there.
        for (int i = 0; i < Enemy.allCollision.Length; i++)
        {
            if (Enemy.allCollision[i] == circleColComponent)
            {
                Enemy.allCollision.splice(i, 1);
                break;
            }
        }
    }

    protected void onCollision()
    {
    }
}
