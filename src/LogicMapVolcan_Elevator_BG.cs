/*
 * Steps a background animation's frame position by a speed on each update, wrapping at both ends
 * so it loops forward or backward. GotoSpeed makes the speed ease toward a target instead of
 * jumping to it.
 */
using System;

public class LogicMapVolcan_Elevator_BG : ActorComponent
{
    public MovieClip visualMc = null;

    private float frameToPlay;
    private Boolean rewind;

    private bool gotoMode;
    private float gotoSpeed;

    public float spd = 3;
    public float GOTO_EASE = 13;

    public LogicMapVolcan_Elevator_BG(MovieClip pVisualMc)
    {
        visualMc = pVisualMc;
        // Starts at speed 1 and frame 1, overriding the 3 in spd's initializer.
        spd = 1;
        frameToPlay = 1;
        rewind = false;
        gotoMode = false;
    }

    public override void update()
    {
        base.update();

        if (visualMc == null)
            return;

        if (gotoMode)
        {
            // The speed moves toward gotoSpeed by GOTO_EASE per second, scaled by game speed, and
            // snaps once it gets there. If the two are already equal, neither branch runs and
            // gotoMode stays set.
            if (spd < gotoSpeed)
            {
                spd += GOTO_EASE * UnityEngine.Time.deltaTime * GameSpeed.getSpeed();
                if (spd >= gotoSpeed)
                {
                    spd = gotoSpeed;
                    gotoMode = false;
                }
            }
            else if (spd > gotoSpeed)
            {
                spd -= GOTO_EASE * UnityEngine.Time.deltaTime * GameSpeed.getSpeed();
                if (spd <= gotoSpeed)
                {
                    spd = gotoSpeed;
                    gotoMode = false;
                }
            }
        }

        frameToPlay += spd;

        if (spd >= 0)
        {
            // The forward wrap keeps the overshoot: with 100 total frames, 100.5 becomes 1.5.
            if (frameToPlay >= visualMc.totalFrames)
                frameToPlay = 1 + (frameToPlay - visualMc.totalFrames);
        }
        else
        {
            // The backward wrap counts the distance below frame 1 back from the end: with 100
            // frames, 0.5 becomes 100 - 0.5 = 99.5.
            if (frameToPlay <= 1)
            {
                float ddxBetweenOld = 1 - frameToPlay;
                if (frameToPlay < 0)
                    ddxBetweenOld = ddxBetweenOld + UnityEngine.Mathf.Abs(frameToPlay);
                frameToPlay = visualMc.totalFrames - (ddxBetweenOld);
            }
        }
    }

    public void GotoSpeed(float i_GotoSpeed)
    {
        gotoSpeed = i_GotoSpeed;
        gotoMode = true;
    }

    public void Rewind()
    {

    }

    public void AfterRewind()
    {
    }
}
