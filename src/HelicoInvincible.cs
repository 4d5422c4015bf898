/*
 * Gives the helicopter a blinking invincibility window driven by a timer with waitMax 30.
 * startInvincible resets the timer, and each update advances it. While the timer runs, each update
 * sets the actor's visibility from the parity of the timer's wait count. start must run before the
 * other methods, since it creates the timer.
 */
using UnityEngine;
using Assets.Plugins.jalvelixEngine.utils;
using Rewired;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class HelicoInvincible : ActorComponent
{
    SimpleTimer timer;
    public HelicoInvincible()
    {
        
    }

    public override void start()
    {
        base.start();
        this.timer = new SimpleTimer();
        this.timer.waitMax = 30;
        this.timer.wait = 0;
    }

    public void startInvincible()
    {
        this.timer.reset();
    }

    public override void update()
    {
        base.update();
        this.timer.update();
        this.checkAlphaOfInvinicible();
    }

    private void checkAlphaOfInvinicible()
    {
        // Once the timer completes, visibility is no longer touched here.
        if (this.timer.isCompleted())
        {
            return;
        }
        this.actor.renderComponent.animView.anim.visible = shouldBeVisible();
    }

    bool shouldBeVisible() {
        if (this.timer.isCompleted())
        {
            return true;
        }
        // Even wait counts hide the actor and odd ones show it, so it blinks on every step.
        if (this.timer.wait % 2 == 0)
        {
            return false;
        }
        return true;
    }

    public bool isInvincible()
    {
        return !this.timer.isCompleted();
    }

   

}
