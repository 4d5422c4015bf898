/*
 * Moves the actor with an ease-in-out tween toward a point set relative to the camera's starting
 * position, then removes both the tween and itself once the actor is within 10 units. The
 * constructor aims at the left point. initForCenter re-aims at the center. The tween is attached
 * only in start.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;

public class LogicAtk4Move : ActorComponent
{

    public LogicGotoEaseInOut tween;
    public LogicAtk4Move()
    {
        tween = new LogicGotoEaseInOut();
        initForLeft();
    }

    public void initForLeft()
    {
        // The left target is 500 units left of the camera's start point, at the same height.
        tween.pos.x = CameraFlash.mainCamera.startingPos.x - 500;
        tween.pos.y = CameraFlash.mainCamera.startingPos.y;
        tween.thrust = 0.1f;
        tween.resetSpeed();
    }

    public void initForCenter()
    {
        tween.pos.x = CameraFlash.mainCamera.startingPos.x;
        tween.pos.y = CameraFlash.mainCamera.startingPos.y;
        tween.thrust = 0.1f;
        // Only the center target sets distToEaseOut. Calling initForLeft afterwards keeps the 200.
        tween.distToEaseOut = 200;
        tween.resetSpeed();
    }

    public override void start()
    {
        base.start();
        actor.addComponent(tween);        
    }

    public override void update()
    {
        base.update();
        if (tween.isDistLowerThan(10))
        {
            // The tween is removed first, then this component, so nothing keeps steering the actor
            // after it arrives.
            tween.destroyAndRemoveFromActor();
            destroyAndRemoveFromActor();
        }
    }
}
