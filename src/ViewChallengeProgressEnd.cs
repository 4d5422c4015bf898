/*
 * Completion animation on progressMc. Frame callbacks on that clip start shaking its children at
 * frame 5. At frame 85 they stop that shake, shake the whole actor and enable the particle logic
 * on particleContainerMc, then disable it after a wait of 150. playAnim starts the timeline, and
 * the callbacks fire as it passes those frames.
 */
using UnityEngine;

internal class ViewChallengeProgressEnd : ViewBase
{
    LogicGotoFrame logicGoto;
    LogicThrowShitAllOverChallengeComplete logicShit;
    LogicShakeAllChild logicShakeChildren;


    public ViewChallengeProgressEnd (UI_ChallengeResultEnd uI_ChallengeResultEnd, MovieClip pVisual) : base (uI_ChallengeResultEnd, pVisual)
    {
        logicGoto = new LogicGotoFrame(1, progressMc);
        actor.addComponent (logicGoto);

        logicShit = new LogicThrowShitAllOverChallengeComplete(particleContainerMc);
        actor.addComponent (logicShit);
        // Particles stay off until startThrowingShit enables them.
        logicShit.enabled = false;

        logicShakeChildren = new LogicShakeAllChild(progressMc);
        actor.addComponent(logicShakeChildren);

        LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(startThrowingShit), 85, progressMc);
        LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(logicShakeChildren.startShake), 5, progressMc);
    }


    public void playAnim ()
    {
        logicGoto.setFrameToLast();
    }

	public void startThrowingShit ()
	{
        logicShakeChildren.stopAllShake();
        EffectShake.addToActor(actor, 50, 50);
        // Sends the timeline to its last frame again, so the animation keeps running to the end
        // after the burst.
        logicGoto.setFrameToLast();
        logicShit.enabled = true;
        CallbackWaitEffect.addWaitCallFctToActor(actor, stopThrowingShit, 150);
	}
    
    public void stopThrowingShit()
    {
        logicShit.enabled = false;
    }

    public MovieClip progressMc {
        get {
            return (MovieClip)visual.getChildByName ("progressMc");
        }
    }

    public MovieClip particleContainerMc {
        get {
            return (MovieClip)visual.getChildByName ("particleContainerMc");
        }
    }

}
