/*
 * Builds collision zones from a clip hierarchy and tests them against the helicopter each frame.
 * AddCollisions walks the display tree recursively. Each child whose class name matches one of six
 * markers becomes a rectangle or circle zone with bounce, kill or checkpoint behaviour. update
 * refreshes and tests only the zones overlapping the camera view, then pushes the helicopter back
 * whenever it leaves a side of the view. start must run before update, because it fetches the
 * Helico actor.
 */
using Rewired;
using System;
using System.Collections.Generic;
using UnityEngine;

public class HelicoCollisionsPhysic : ActorComponent
{
    /// <summary>
    /// Zones are kept in insertion order and tested in that order every frame.
    /// </summary>
    List<HelicoCollision> allCollisions;
    Helico helico;

    /// <summary>
    /// Bounce markers are matched with Contains, while kill and checkpoint markers need the exact
    /// class name.
    /// </summary>
    const string AABB_CIRCLE_COLLISION_CHECKPOINT =  "AABB_CIRCLE_COLLISION_CHECKPOINT";
    const string AABB_CIRCLE_COLLISION_KILL = "AABB_CIRCLE_COLLISION_KILL";
    const string cAABB_CIRCLE_COLLISION_BOUNCE = "AABB_CIRCLE_COLLISION_BOUNCE";

    const string cAABB_RECTANGLE_COLLISION_CHECKPOINT = "AABB_RECTANGLE_COLLISION_CHECKPOINT";
    const string cAABB_RECTANGLE_COLLISION_KILL = "AABB_RECTANGLE_COLLISION_KILL";
    const string cAABB_RECTANGLE_COLLISION_BOUNCE = "AABB_RECTANGLE_COLLISION_BOUNCE";

    Vector2 v = new Vector2();

    public HelicoCollisionsPhysic()
    {
        this.allCollisions = new List<HelicoCollision>();
    }

    public override void start()
    {
        base.start();
        this.helico = this.actor as Helico;
    }

    public void AddCollisions(MovieClip iMC, Action KillCallback, Action<HelicoCollision> CheckPointCallback)
    {
        for (int i = 0; i < iMC.numChildren; i++)
        {
            MovieClip mcChildCurr = iMC.getChildAt(i) as MovieClip;
            if (mcChildCurr == null) continue;

            if (mcChildCurr.className.Contains(cAABB_RECTANGLE_COLLISION_BOUNCE))
            {
                HelicoCollision_AABB_Rectangle rect = new HelicoCollision_AABB_Rectangle(mcChildCurr);
                this.allCollisions.Add(rect);
            }

            if (mcChildCurr.className == cAABB_RECTANGLE_COLLISION_KILL)
            {
                HelicoCollision_AABB_Rectangle rect = new HelicoCollision_AABB_Rectangle(mcChildCurr);
                rect.KillCallback = KillCallback;
                this.allCollisions.Add(rect);
            }

            if (mcChildCurr.className == cAABB_RECTANGLE_COLLISION_CHECKPOINT)
            {
                HelicoCollision_AABB_Rectangle rect = new HelicoCollision_AABB_Rectangle(mcChildCurr);
                rect.CheckPointCallback = CheckPointCallback;
                this.allCollisions.Add(rect);
            }

            if (mcChildCurr.className.Contains(cAABB_CIRCLE_COLLISION_BOUNCE))
            {
                HelicoCollision_AABB_Circle circle = new HelicoCollision_AABB_Circle(mcChildCurr);
                this.allCollisions.Add(circle);
            }

            if (mcChildCurr.className == AABB_CIRCLE_COLLISION_KILL)
            {
                HelicoCollision_AABB_Circle circle = new HelicoCollision_AABB_Circle(mcChildCurr);
                circle.KillCallback = KillCallback;
                this.allCollisions.Add(circle);
            }

            if (mcChildCurr.className == AABB_CIRCLE_COLLISION_CHECKPOINT)
            {
                HelicoCollision_AABB_Circle circle = new HelicoCollision_AABB_Circle(mcChildCurr);
                circle.CheckPointCallback = CheckPointCallback;
                this.allCollisions.Add(circle);
            }

            // Recursion runs for every MovieClip child, matched or not, so markers at any depth
            // are found, including inside matched zones.
            AddCollisions(mcChildCurr, KillCallback, CheckPointCallback);
        }
    }

	public void RemoveCol(MovieClip mc) {
		for (var i = this.allCollisions.Count - 1; i >= 0; i--) {
			MovieClip mcHelico = this.allCollisions[i].mc;
		    // Matching is by name, so every zone whose clip shares the name is removed, and clips
		    // with null or empty names are never removed. Walking backwards keeps the remaining
		    // indices valid during RemoveAt.
		    if (!string.IsNullOrEmpty(mcHelico.name) && mcHelico.name == mc.name) {
		        this.allCollisions.RemoveAt(i);
			}
		}
	}

    public override void update()
    {
        base.update();

        for (int i = 0; i < this.allCollisions.Count; i++)
        {
            // Short-circuit order means a disabled component skips the box refresh too. The
            // view-bounds pushes below still run when disabled.
            if (this.enabled && this.allCollisions[i].ShouldBeUpdated())
            {
                // The helicopter probe is a circle of radius 30 centred at (px - 1, py - 4).
                this.allCollisions[i].CheckCollision(this.helico, this.helico.px - 1, this.helico.py - 4, 30);
            }
        }

        // Each side is tested separately, so at a corner two pushes happen in one frame. Each push
        // direction points back into the view, for example +y when the actor is above top.
        if (this.actor.px < CameraFlash.mainCamera.boundsFOV.left)
        {
            pushBackFromWall(1, 0);
        }

        if (this.actor.px > CameraFlash.mainCamera.boundsFOV.right)
        {
            pushBackFromWall(-1, 0);
        }


        if (this.actor.py < CameraFlash.mainCamera.boundsFOV.top)
        {
            pushBackFromWall(0, 1);
        }

        if (this.actor.py > CameraFlash.mainCamera.boundsFOV.bottom)
        {
            pushBackFromWall(0, -1);
        }
    }

    /// <summary>
    /// Reuses the shared v field rather than creating a vector on each call.
    /// </summary>
    private void pushBackFromWall(int x, int y)
    {
        v.x = x;
        v.y = y;
        this.helico.pushBackFromWall(v);
    }
}
