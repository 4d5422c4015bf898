/*
 * Switches the helicopter renderer between dancing and idle from the shouldDance flag, checked
 * every update. start must run first so that the Helico reference is set.
 */
using UnityEngine;

public class HelicoAnimSelector : ActorComponent
{
    private Helico helico;
    public bool shouldDance;

    public HelicoAnimSelector()
    {
    }

    public override void start()
    {
        base.start();
        helico = actor as Helico;
    }

    public override void update()
    {
        base.update();
        selectAnim();
    }

    private void selectAnim()
    {
        if (shouldDance)
        {
            startDancing();
        }
        else
        {
            checkToStopDancing();
        }
    }

    private void startDancing()
    {
        // dance is not restarted while it is already playing, and it is held off while the landing
        // animation is playing.
        if (helico.helicoRender.isDancing())
        {
            return;
        }
        if (helico.helicoRender.isLanding())
        {
            return;
        }
        helico.helicoRender.dance();
    }
    private void checkToStopDancing()
    {
        // The dance is only left on its floor frame, so the switch to idle happens at a clean
        // point. Until then, it keeps playing.
        if (!helico.helicoRender.isDancingFrameOfFloor())
        {
            return;
        }
        helico.helicoRender.sadToIdle();
    }
}
