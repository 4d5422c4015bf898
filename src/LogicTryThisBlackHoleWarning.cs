/*
 * Shows a warning visual while a timer runs and hides it once the timer completes; play restarts
 * the timer with a new length, and stop completes it.
 */
using UnityEngine;

public class LogicTryThisBlackHoleWarning : ActorComponent
{
	public SimpleTimerTimeBased simpleTimer;
	MovieClip visual;

	public LogicTryThisBlackHoleWarning(MovieClip pVisual)
	{
		simpleTimer=new SimpleTimerTimeBased ();
		visual=pVisual;
	}
	public override void update (){
		base.update ();
		simpleTimer.update ();

		visual.visible=!simpleTimer.isCompleted ();

		// Scale is one minus the square of getPrctLeft, so a value of 0.5 gives 0.75.
		visual.scaleX = 1-simpleTimer.getPrctLeft ()*simpleTimer.getPrctLeft ();
		visual.scaleY=visual.scaleX;
	}
	public void play(float time){
		simpleTimer.waitMaxInMs = time;
		simpleTimer.reset ();
	}
	public void stop(){
		simpleTimer.complete ();
	}
}
