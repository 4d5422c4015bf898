/*
 * Wraps one hidden display clip as a collision zone for the helicopter. The clip's scaled size is
 * measured once, at construction. Each frame, ShouldBeUpdated rebuilds a world-space box around
 * the clip's origin and tests it against the camera's field of view. Subclasses override
 * CheckCollision, which reads CheckInScreenRect, so the box must be refreshed earlier in the same
 * frame. The callbacks set on an instance choose how a subclass reacts to a hit.
 */
using Assets.Plugins.jalvelixEngine.utils;
using UnityEngine;
using System;
using Rewired;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class HelicoCollision
{
    public MovieClip mc;

    public Action<HelicoCollision> CheckPointCallback;
    public Action KillCallback;

    private float width;
    private float height;

    public Rect CheckInScreenRect = new Rect();
    private Point mTempPoint = new Point();

    public HelicoCollision(MovieClip m)
    {
        this.mc = m;
        this.mc.visible = false;
        // Size is cached here, so scale changes made to the clip later are not reflected in the
        // box.
        this.width = this.GetInScreenWidth();
        this.height = this.GetInScreenHeight();
    }

    public virtual void RefreshCheckInScreen()
    {
        mTempPoint.x = 0;
        mTempPoint.y = 0;
        // Converts the clip's local origin to global coordinates, then to world coordinates
        // through the camera. The box is centred on that point, so the clip's origin is treated as
        // its centre.
        mTempPoint.copyFrom(this.mc.localToGlobal(mTempPoint));
        mTempPoint.copyFrom(CameraFlash.mainCamera.getCoordInWorld(mTempPoint.x, mTempPoint.y));

        CheckInScreenRect.Set(0,0,0, 0);

        // Example: centre (100, 50) with width 40 and height 20 gives x 80 to 120 and y 40 to 60.
        CheckInScreenRect.xMin = mTempPoint.x - this.width * 0.5f;
        CheckInScreenRect.xMax = CheckInScreenRect.xMin + this.width;
        CheckInScreenRect.yMin = mTempPoint.y - this.height * 0.5f;
        CheckInScreenRect.yMax = CheckInScreenRect.yMin + this.height;

    }



    public virtual bool ShouldBeUpdated()
    {
        RefreshCheckInScreen();
        Rectangle rcRect = CameraFlash.mainCamera.boundsFOV;
        Rect r = new Rect(rcRect.x, rcRect.y, rcRect.width, rcRect.height);
        // Only zones whose box overlaps the view get a collision test.
        return CheckInScreenRect.Overlaps(r);
    }

    public virtual void CheckCollision( Helico helico,float px, float py, float radius)
    {

    }

    /**
     * A peu pres exact pour les "corrhect".
     * Surestime les scaleX, scaleY diagonales.
     */
    protected virtual float GetInScreenWidth()
    {
        return (this.mc.scaleX * this.mc.width);
    }

    /**
     * A peu pres exact pour les "corrhect".
     * Surestime les scaleX, scaleY diagonales.
     */
    protected virtual float GetInScreenHeight()
    {
        return (this.mc.scaleY * this.mc.height);
    }
}
