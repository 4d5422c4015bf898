/*
 * Rotates the bird's head each update to point at lookAtPos and stores facing in the sign of the
 * animation's scaleX. Other components flip the bird through lookLeft and lookRight and read it
 * back through isLookingLeft.
 */
using UnityEngine;

public class LogicBirdLook : ActorComponent
{


    #region VARIABLES
    FxBird fxBird;
    public Point lookAtPos = new Point();
    #endregion

    #region INIT
    public LogicBirdLook(FxBird pFxBird)
    {
        fxBird = pFxBird;
    }
    #endregion

    #region OVERRIDE
    public override void update()
    {
        base.update();
        if (fxBird.headMc == null) return;
        float angle=0;
        if (isLookingLeft()){

            // When mirrored, the x difference is negated so the angle fits the flipped clip; a
            // bird at px 0 looking at x 100 passes -100 instead of 100.
            angle = MyMath.GetRotationFromVelocity(actor.px - lookAtPos.x, lookAtPos.y - actor.py);
        }
        else
        {
            angle = MyMath.GetRotationFromVelocity(lookAtPos.x - actor.px , lookAtPos.y - actor.py);
        }
        fxBird.headMc.rotation = angle;
    }
    #endregion

    #region METHODS
    public void lookLeft()
    {
        actor.renderComponent.animView.scaleX = -1;

    }

    public void lookRight()
    {
        actor.renderComponent.animView.scaleX = 1;

    }

    public bool isLookingLeft()
    {
        // A scaleX of exactly 0 counts as facing right.
        if (actor.renderComponent.animView.scaleX < 0) return true;
        return false;
    }

    #endregion
}
