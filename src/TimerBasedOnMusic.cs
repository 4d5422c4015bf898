using UnityEngine;
/// <summary>
/// Runs a callback once a given span of time has passed on an actor's TimelineComponent, measured
/// from the timeline's time when the timer was created. When done it destroys its actor, removes
/// itself, or, with both flags off, keeps firing the callback on every update.
/// addWaitCallbackToNewActor puts the timer on a new fx actor that has its own timeline.
/// </summary>
public class TimerBasedOnMusic : ActorComponent
{
	public Callback callback;

	public float wait;

	public float timeAtStart;

	public TimelineComponent musicTimeline;

	public bool destroyItselfWhenFinished = true;

	public bool putOnSeparateActor;

	public bool destroyActorWhenFinished;

	public TimerBasedOnMusic(float pWait, Actor pActor)
	{
		wait = pWait;
		// If the actor has no TimelineComponent, only an error is logged; musicTimeline stays null
		// and the first getPrctDone call throws.
		musicTimeline = pActor.getComponent<TimelineComponent>();
		if (musicTimeline == null)
		{
			Debug.LogError("Component TimelineComponent required");
		}
		else
		{
			timeAtStart = musicTimeline.getTimeMs();
			destroyActorWhenFinished = false;
		}
	}

	public override void update()
	{
		base.update();
		// Destroying the actor takes priority over removing only this component.
		if (getPrctDone() >= 1f)
		{
			if (callback != null)
			{
				callback.call();
			}
			if (destroyActorWhenFinished)
			{
				actor.destroy();
			}
			else if (destroyItselfWhenFinished)
			{
				destroyAndRemoveFromActor();
			}
		}
	}

	public float getPrctDone()
	{
		float elapsed = musicTimeline.getTimeMs() - timeAtStart;
		// The result is clamped to 0..1: with wait 2000 and 500 elapsed it is 0.25, and past 2000
		// it stays at 1.
		return Utils.minMax(elapsed / wait, 0f, 1f);
	}

	public bool isComplete()
	{
		return getPrctDone() >= 1f;
	}

	public void reset()
	{
		// Only the start time moves; the callback and the flags are kept.
		timeAtStart = musicTimeline.getTimeMs();
	}

	public static TimerBasedOnMusic addWaitCallbackToActor(Actor actor, Callback callback, float wait)
	{
		TimerBasedOnMusic timerBasedOnMusic = new TimerBasedOnMusic(wait, actor);
		timerBasedOnMusic.callback = callback;
		actor.addComponent(timerBasedOnMusic);
		return timerBasedOnMusic;
	}

	public static TimerBasedOnMusic addWaitCallFctToActor(Actor actor, System.Action fct, float wait)
	{
		return addWaitCallbackToActor(actor, new Callback(fct), wait);
	}

	public static TimerBasedOnMusic addWaitCallbackToNewActor(Actor actor, Callback callback, float wait)
	{
		TimelineComponent timelineComponent = actor.getComponent(typeof(TimelineComponent)) as TimelineComponent;
		// The new actor's timeline takes the caller's timeline start time before the timer is
		// built and samples getTimeMs, so the timer lives on its own actor rather than on the
		// caller's.
		Actor timerActor = createActorWithTimelineProperties(timelineComponent);
		TimerBasedOnMusic timerBasedOnMusic = addWaitCallbackToActor(timerActor, callback, wait);
		timerBasedOnMusic.musicTimeline = (timerActor.getComponent(typeof(TimelineComponent)) as TimelineComponent);
		// The whole helper actor is destroyed when the timer finishes.
		timerBasedOnMusic.destroyActorWhenFinished = true;
		return timerBasedOnMusic;
	}

	private static Actor createActorWithTimelineProperties(TimelineComponent timeLineToClone)
	{
		Actor actor = new Actor();
		// The actor is registered with the scene's fx manager before its timeline is added.
		GameScene.instance.fxManager.add(actor);
		TimelineComponent timelineComponent = TimelineComponent.addToActor(actor);
		timelineComponent.timeAtStart = timeLineToClone.timeAtStart;
		return actor;
	}
}
