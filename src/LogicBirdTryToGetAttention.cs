/*
 * Makes the bird fidget whenever it rests within 10 units of its goto target. Each time the timer
 * completes, it either does a small hop, counting jumpFirst down, or flips facing and moves 100
 * units the other way. After a flip it sets a random wait of 60 to 180 and a new count of 1 to 3
 * hops before the next flip.
 */
using UnityEngine;

public class LogicBirdTryToGetAttention : ActorComponent
{


    #region VARIABLES
    FxBird fxBird;
    SimpleTimer switchSideTimer = new SimpleTimer();
    public int jumpFirst = 2;
    #endregion

    #region INIT
    public LogicBirdTryToGetAttention(FxBird pFxBird)
    {
        fxBird = pFxBird;
    }
    public override void start()
    {
        base.start();
        // This timer is added to the actor and replaces the initializer's one; update here never
        // advances it itself.
        switchSideTimer = actor.addComponent(new SimpleTimer()) as SimpleTimer;
        switchSideTimer.wait = 50;
        switchSideTimer.waitMax = 50;

    }
    #endregion

    #region OVERRIDE
    public override void update()
    {
        base.update();
        if (switchSideTimer.isCompleted())
        {
            checkToSwitchSide();
        }
    }
    void checkToSwitchSide()
    {
        // The timer is not reset on this early return, so the check repeats on later updates until
        // the bird is close.
        if (!fxBird.logicBirdMove.logicGoto.isDistLowerThan(10)) return;
        if (jumpFirst > 0)
        {
            doLittleJump();
        }
        else
        {
            
            switchSideTimer.waitMax = Utils.pickIntBetween(MathFlash.random(), 60, 180);
            switchSideTimer.reset();
            if (fxBird.logicBirdLook.isLookingLeft())
            {
                fxBird.logicBirdLook.lookRight();
                // Target and actor both move by -100, so the bird keeps its distance to the target
                // while it hops sideways.
                fxBird.logicBirdMove.logicGoto.pos.x -= 100;
                fxBird.logicBirdMove.kickbackSlow(-100);
            }
            else
            {
                fxBird.logicBirdLook.lookLeft();
                fxBird.logicBirdMove.logicGoto.pos.x += 100;
                fxBird.logicBirdMove.kickbackSlow(100);
            }
            jumpFirst = Utils.pickIntBetween(MathFlash.random(), 1, 3);
        }
    }
    void doLittleJump()
    {
        EffectKickBack ekb = EffectKickBack.addToActor(actor,0,-10);
        ekb.kickbackEase.y = 0.9f;
        // Hops are spaced 10 timer steps apart, much shorter than the 60 to 180 wait after a side
        // switch.
        switchSideTimer.waitMax = 10;
        switchSideTimer.reset();
        jumpFirst--;
    }
    #endregion
}
