/// <summary>
/// Eases the owning actor toward another actor's position plus an offset, moving a fraction easeX
/// and easeY of the remaining gap each update, then clamps the result inside a rectangle. Does
/// nothing once actorToFollow is null.
/// </summary>
public class FollowActorComponentWithBounds : ActorComponent
{

    public Actor actorToFollow;
    public float offsetX;
    public float offsetY;
 
    public float easeX = 0.1f;
    public float easeY = 0.1f;

    public Assets.Plugins.jalvelixEngine.utils.Rectangle bounds = new Assets.Plugins.jalvelixEngine.utils.Rectangle();

    public FollowActorComponentWithBounds( Actor pActorToFollow)
    {
        actorToFollow = pActorToFollow;
    }

    public override void update()
    {
        base.update();
        if (actorToFollow == null)
        {
            return;
        }

        // With ease 0.1, an actor at 0 following a target at 100 moves to 10, then 19, then 27.1.
        actor.px += (actorToFollow.px + offsetX - actor.px) * easeX;
        actor.py += (actorToFollow.py + offsetY - actor.py) * easeY;
        cropToBounds() ;
    }

    /// <summary>
    /// Clamps px to the left and right edges and py to the top and bottom edges; when an axis is
    /// inverted, the right or bottom check runs second and wins.
    /// </summary>
    private void cropToBounds()
    {
		if(actor.px<bounds.left)
			actor.px  = bounds.left;
		if(actor.px>bounds.right)
            actor.px = bounds.right;
		if(actor.py<bounds.top)
            actor.py = bounds.top;
		if(actor.py>bounds.bottom)
            actor.py = bounds.bottom;
		
	}

    public static FollowActorComponentWithBounds addToActor(Actor actor, Actor actorToFollow)
    {
        FollowActorComponentWithBounds lInst = new FollowActorComponentWithBounds(actorToFollow);
        actor.addComponent(lInst);
        return lInst;
    }
   
}
