/*
 * Tilts the boat each update. While its control is enabled, the tilt follows horizontal speed and
 * the sail is flipped to face the motion. Otherwise, the boat rocks back and forth.
 */
using UnityEngine;

public class BoatRotation : ActorComponent
{
    public Boat boat;
    public float rotation = 0;
    public float vxToRotRatio = 5f;

    public BoatRotation(Boat pBoat)
    {
        boat = pBoat;
        rotation = 0;
    }

    public override void update()
    {
        base.update();

        if (boat.boatControl.enabled)
        {
            rotateBasedOnPhysics();
            scaleVoile();
        }
        else
        {
            rotateIdle();
        }
    }

    private void scaleVoile()
    {
        // At vx of exactly 0 the sail keeps its last facing.
        if (actor.physicComponent.vx < 0)
        {
            boat.boatRenderer.setScaleVoile(-1);
        }
        else if (actor.physicComponent.vx > 0)
        {
            boat.boatRenderer.setScaleVoile(1);
        }
    }

    private void rotateBasedOnPhysics()
    {
        // The goal is forced to be zero or negative, so the boat tilts the same way in both
        // directions. For example, vx = 2 or vx = -2 both give -10, and -7.5 once submerged.
        float goal = actor.physicComponent.vx * -vxToRotRatio;
        if (goal > 0)
        {
            goal *= -1;
        }
        if (boat.boatPhysics.isLowerThanWater())
        {
            goal *= 0.75f;
        }
        // The current angle and its gap to the goal are passed with a 0.05 factor, so the tilt
        // moves gradually instead of snapping.
        actor.renderComponent.animView.rotation = Utils.GetHomingAngle2(actor.renderComponent.animView.rotation, goal - actor.renderComponent.animView.rotation, 0.05f);
    }

    private void rotateIdle()
    {
        // The phase advances 1.5 per update and wraps at 360, so one rocking cycle takes 240
        // updates, with an amplitude of 20.
        rotation += 1.5f;
        if (rotation >= 360)
        {
            rotation -= 360;
        }
        actor.renderComponent.animView.rotation =  MyMath.mySin(rotation) * 20;
    }
}
