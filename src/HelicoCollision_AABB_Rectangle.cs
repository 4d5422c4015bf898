/*
 * Tests the helicopter's circle against the clip's axis-aligned box. It clamps the circle centre
 * to the box and compares the squared distance with the squared radius. On a hit it runs the
 * checkpoint callback or pushes the helicopter away from the nearest box point.
 */
using UnityEngine;
using Assets.Plugins.jalvelixEngine.utils;
using Rewired;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class HelicoCollision_AABB_Rectangle : HelicoCollision
{
    Vector2 pushBackDir;
    
    public HelicoCollision_AABB_Rectangle(MovieClip m):base(m)
    {

    }

    public override void CheckCollision(Helico helico, float px, float py, float radius)
    {
        // Clamping gives the point of the box nearest to (px, py), which is the centre itself when
        // it lies inside. Example: box x 0 to 100 with px 130 gives closestX 100 and distX 30.
        float closestX = Mathf.Max(CheckInScreenRect.xMin, Mathf.Min(px, CheckInScreenRect.xMax));
        float closestY = Mathf.Max(CheckInScreenRect.yMin, Mathf.Min(py, CheckInScreenRect.yMax));

        float distX = px - closestX;
        float distY = py - closestY;


        if (distX * distX + distY * distY < radius * radius)
        {

            if (this.CheckPointCallback != null)
            {
                this.CheckPointCallback(this);
            }
            else if (this.KillCallback != null)
            {
                pushBackDir.x = px - closestX;
                pushBackDir.y = py - closestY;
                // If the centre is inside the box the offset is zero, and Unity's Normalize leaves
                // a zero vector unchanged, so no push direction results.
                pushBackDir.Normalize();
                helico.pushBackOuchCannotGoThrough(pushBackDir);
            }
            else
            {
                pushBackDir.x = px - closestX;
                pushBackDir.y = py - closestY;
                pushBackDir.Normalize();
                helico.pushBackFromWall(pushBackDir);
            }
        }
    }
}
