// This class follow another actor on X and Y
using UnityEngine;

public class FollowActorComponent : ActorComponent
{

    /// <summary>
    /// Set to null by destroy, after which update returns at once.
    /// </summary>
    public Actor actorToFollow;
    public float offsetX;
    public float offsetY;

    /// <summary>
    /// Starts unbounded on both axes, so the camera-bound clamps in update have no effect until
    /// these edges are set.
    /// </summary>
    public UnityEngine.Rect CamBoundaries;
    public float easeX = 0.1f;
    public float easeY = 0.1f;

    /// <summary>
    /// Clamp range for the actor's own position, applied by panHard, panWithEase and quickGoto.
    /// </summary>
    public float maxY = float.MaxValue;
    public float minY = float.MinValue;
    public float maxX = float.MaxValue;
    public float minX = float.MinValue;

    /// <summary>
    /// Selects panHard when true and panWithEase when false; both ease toward the target, and they
    /// differ only in how the min and max limits are applied.
    /// </summary>
    public bool hardLock = true;

    /// <summary>
    /// Reused each update by panWithEase to hold the clamped position.
    /// </summary>
    public Point softLockTemp = new Point();
    public FollowActorComponent(Actor pActorToFollow)
    {
        actorToFollow = pActorToFollow;
        CamBoundaries = new UnityEngine.Rect();
        CamBoundaries.xMin = float.MinValue;
        CamBoundaries.xMax = float.MaxValue;

        CamBoundaries.yMin = float.MinValue;
        CamBoundaries.yMax = float.MaxValue;
    }

    public override void destroy()
    {
        base.destroy();
        actorToFollow = null;
    }

    public override void update()
    {
        base.update();
        if (actorToFollow == null)
        {
            return;
        }

        if (hardLock)
        {
            panHard();
        }
        else
        {
            panWithEase();
        }

        // Keeps the whole camera view inside CamBoundaries: with xMax 1000 and a view 800 wide, px
        // is held at or below 600. When the bounds are narrower than the view, the xMin and yMin
        // checks run last and win.
        CameraFlash lCamera = CameraFlash.mainCamera;
        float lWidthFOV = lCamera.boundsFOV.width * 0.5f;
        if (actor.px + lWidthFOV > CamBoundaries.xMax)
        {
            actor.px = (CamBoundaries.xMax - lWidthFOV);
        }

        if (actor.px - lWidthFOV < CamBoundaries.xMin)
        {
            actor.px = (CamBoundaries.xMin + lWidthFOV);
        }

        float lHeightFOV = lCamera.boundsFOV.height * 0.5f;
        if (actor.py + lHeightFOV > CamBoundaries.yMax)
        {
            actor.py = (CamBoundaries.yMax - lHeightFOV);
        }

        if (actor.py - lHeightFOV < CamBoundaries.yMin)
        {
            actor.py = (CamBoundaries.yMin + lHeightFOV);
        }
    }

    private void panWithEase()
    {
        // Moves a fraction easeX of the gap to the target plus offset: with actor.px 0, target 100
        // and ease 0.1, px becomes 10.
        actor.px += (actorToFollow.px + offsetX - actor.px) * easeX;
        actor.py += (actorToFollow.py + offsetY - actor.py) * easeY;

        softLockTemp.x = Mathf.Clamp(actor.px, minX, maxX);
        softLockTemp.y = Mathf.Clamp(actor.py, minY, maxY);

        // Moves only halfway back inside the limits each update, so the actor drifts back into
        // range: at px 120 with maxX 100, px becomes 110.
        actor.px += (softLockTemp.x - actor.px) * 0.5f;
        actor.py += (softLockTemp.y - actor.py) * 0.5f;
    }

    private void panHard()
    {
        actor.px += (actorToFollow.px + offsetX - actor.px) * easeX;
        actor.py += (actorToFollow.py + offsetY - actor.py) * easeY;

        // Snaps straight to the limits after easing, so the position never leaves the min and max
        // range.
        actor.px = Mathf.Clamp(actor.px, minX, maxX);
        actor.py = Mathf.Clamp(actor.py, minY, maxY);
    }

    /// <summary>
    /// Jumps straight to the target plus offset with no easing; it applies the min and max limits
    /// but not CamBoundaries, which the next update enforces.
    /// </summary>
    public void quickGoto()
    {
        actor.px = (actorToFollow.px + offsetX);
        actor.py = (actorToFollow.py + offsetY);

        actor.px = Mathf.Clamp(actor.px, minX, maxX);
        actor.py = Mathf.Clamp(actor.py, minY, maxY);
    }

    /// <summary>
    /// Creates the component for actorToFollow and adds it to actor, which is the one being moved.
    /// </summary>
    public static FollowActorComponent addToActor(Actor actor, Actor actorToFollow)
    {
        FollowActorComponent lInst = new FollowActorComponent(actorToFollow);
        actor.addComponent(lInst);
        return lInst;
    }

}
