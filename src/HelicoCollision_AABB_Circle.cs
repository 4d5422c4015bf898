/*
 * Treats a collision clip as a circle whose radius is half its scaled width, and reacts when the
 * helicopter's circle overlaps it.
 */
using UnityEngine;
using Assets.Plugins.jalvelixEngine.utils;
using Rewired;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class HelicoCollision_AABB_Circle : HelicoCollision
{
    Vector2 v;
    public HelicoCollision_AABB_Circle(MovieClip m):base(m)
    {

    }

    public override void CheckCollision(Helico helico, float px, float py, float radius)
    {
        // Contact distance is the sum of both radii. Example: probe radius 30 and a clip 40 wide
        // at scaleX 1 give 50.
        var distRadius = radius + (this.mc.scaleX * this.mc.width * 0.5f);

   
        v.x = px - this.CheckInScreenRect.center.x;
        v.y = py - this.CheckInScreenRect.center.y;

        if (v.magnitude < distRadius) {
            triggerCollision(helico);
        }
    }

    public void triggerCollision(Helico helico)
    {
        if (this.CheckPointCallback != null)
        {
            this.CheckPointCallback(this);
        }
        else if (this.KillCallback != null)
        {
            // v still holds the zone-centre-to-helicopter offset set in CheckCollision, so once
            // normalized it points away from the zone.
            v.Normalize();
            helico.pushBackOuch(v);
        }
        else
        {
            v.Normalize();
            helico.pushBackFromWall(v);
        }
    }
}
