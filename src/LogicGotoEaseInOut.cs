/*
 * Replaces the fixed step with an eased speed. Farther than distToEaseOut it gains thrust per
 * update. Inside that distance it loses 0.75 thrust per update down to a floor of 1.
 */
using UnityEngine;

public class LogicGotoEaseInOut : LogicGoto
{
    public float speedMax = 5;
    public float thrust = 0.2f;
    public float distToEaseOut = 100;
    public float easeOutSpeed=0.9f;

    #region INIT
    public LogicGotoEaseInOut() : base()
    {

    }

    public void resetSpeed()
    {
        speed = 0;
    }
    #endregion

    #region OVERRIDE
    public override void update()
    {
        base.update();

    }
    public override void checkToMove()
    {
        v.x = pos.x - actor.px;
        v.y = pos.y - actor.py;
        float dist=v.length;
        if (dist <= distToEaseOut)
        {
            if (speed <= 1)
            {
                speed = 1;
            }
            else
            {
                // With speed 5 and thrust 0.2 each step inside the ease distance drops speed by
                // 0.15, to 4.85, and never below 1.
                speed = Mathf.Max(1, speed - thrust * 0.75f);
            }
        }
        else
        {
            speed += thrust;
        }
        // The step uses speed before the clamp; at speedMax 5 and thrust 0.2 one step can move 5.2
        // before speed is clamped back to 5.
        if (dist > speed) v.normalize(speed);
        speed = Utils.minMax(speed, 0, speedMax);
        move();
    }

    public bool isInEaseOutDistance()
    {
        return isDistLowerThan(distToEaseOut);
    }
    public bool isDistLowerThan(float d)
    {

        float vx = pos.x - actor.px;
        float vy = pos.y - actor.py;
        // Squared lengths avoid a square root; the test is strict, so exactly d away is not lower.
        return vx * vx + vy * vy <d*d;
    }

    public void speedUp(float spd)
    {
        // A factor of 2 doubles thrust and speedMax, so the actor speeds up twice as fast and its
        // top speed is twice as high.
        easeOutSpeed *= spd;
        speedMax *= spd;
        thrust *= spd;
    }
    #endregion


}
