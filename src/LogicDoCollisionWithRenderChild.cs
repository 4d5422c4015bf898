/// <summary>
/// Deals damage from each visible child of an animation: every update, each non-null child with
/// alpha at 1 or more becomes a circle placed at its world position, with a radius taken from its
/// width and scale, and attacks Hero.allCollisionEnemy. The analysed render can be the actor's own
/// or another one given at creation.
/// </summary>
public class LogicDoCollisionWithRenderChild : ActorComponent
{
    public RenderComponent renderToAnalyse;
    public LogicDoCollisionWithRenderChild(RenderComponent r)
    {
        this.renderToAnalyse = r;
    }

    public override void update()
    {
        base.update();
        // Returns early when the render has no animation, since there are no children to read.
        if (!renderToAnalyse.animView.hasAnim())
        {
            return;
        }

        for (int i = 0; i < renderToAnalyse.animView.anim.numChildren; i++)
        {
            DisplayObject lChild = renderToAnalyse.animView.anim.getChildAt(i);

            if (lChild == null || lChild.alpha < 1)
            {
                continue;
            }

            doCollisionWithChild(lChild);
        }
    }

    /// <summary>
    /// One point shared by all instances; it is overwritten with each call's world position, which
    /// is why doCollisionWithChild resets it to (0,0) first.
    /// </summary>
    private static Point tempPoint = new Point();
    private void doCollisionWithChild(DisplayObject child)
    {
        tempPoint.x = 0;
        tempPoint.y = 0;
        tempPoint = child.localToGlobal(tempPoint);
        tempPoint = CameraFlash.mainCamera.getCoordInWorld(tempPoint.x, tempPoint.y);

        // Radius is 40% of the child's width times both scales: width 50, child scaleX -1 and view
        // scaleX 0.5 give -10, flipped to 10 below.
        float lRadius = (child.width * 0.4f) * child.scaleX * renderToAnalyse.animView.scaleX;
        if (lRadius < 0)
        {
            lRadius *= -1;
        }

        // Children scaled past 10 in either direction deal no damage.
        if (child.scaleX > 10 || child.scaleX < -10)
        {
            return;
        }

        CollisionCircleComponent.attackTargets(this.actor, Hero.allCollisionEnemy, tempPoint.x, tempPoint.y, lRadius, 0, 0);
    }

    public static LogicDoCollisionWithRenderChild addToActor(Actor actor)
    {
        LogicDoCollisionWithRenderChild lInst = new LogicDoCollisionWithRenderChild(actor.renderComponent);
        actor.addComponent(lInst);

        return lInst;
    }

    public static LogicDoCollisionWithRenderChild addToActorWithSpecificRender(Actor actor, RenderComponent renderToAnalyse)
    {
        LogicDoCollisionWithRenderChild lInst = new LogicDoCollisionWithRenderChild(renderToAnalyse);
        actor.addComponent(lInst);

        return lInst;
    }
}
