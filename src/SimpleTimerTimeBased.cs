using UnityEngine;
/// <summary>
/// Counts down waitInMs using the difference between FlashUtils.myGetTime readings instead of
/// update counts, with lastTime holding the previous reading. reset loads waitMaxInMs and restarts
/// the clock. Completion and the fractions follow the same rules as the frame timer, including 0
/// for a non-positive maximum.
/// </summary>
public class SimpleTimerTimeBased : ActorComponent
{
	public float waitMaxInMs = 1f;

	public float waitInMs;

	public float lastTime;

	public SimpleTimerTimeBased()
	{
		// waitInMs starts at 0, so an instance that has not been reset counts as completed.
		lastTime = FlashUtils.myGetTime();
	}

	public void reset()
	{
		waitInMs = waitMaxInMs;
		lastTime = FlashUtils.myGetTime();
	}

	public void complete()
	{
		waitInMs = 0f;
	}

	public override void update()
	{
		base.update();
		// lastTime is refreshed only while time remains, so after reaching 0 the counter stops.
		// With waitMaxInMs 500 and a reading 16 later, 484 is left and getPrctCompleted is 0.032.
		float elapsed = FlashUtils.myGetTime() - lastTime;
		if (waitInMs > 0f)
		{
			waitInMs -= elapsed;
			lastTime = FlashUtils.myGetTime();
		}
	}

	public void pause()
	{
	}

	public void unpause()
	{
		// Resetting lastTime drops the time since the last update from the countdown.
		lastTime = FlashUtils.myGetTime();
	}

	public bool isCompleted()
	{
		if (waitMaxInMs <= 0f)
		{
			return false;
		}
		return waitInMs <= 0f;
	}

	public float getPrctCompleted()
	{
		if (waitMaxInMs <= 0f)
		{
			return 0f;
		}
		return 1f - waitInMs / waitMaxInMs;
	}

	public float getPrctLeft()
	{
		if (waitMaxInMs <= 0f)
		{
			return 0f;
		}
		return waitInMs / waitMaxInMs;
	}

	public static SimpleTimerTimeBased addToActor(float waitInMs, Actor actor)
	{
		if (waitInMs <= 0f)
		{
			Debug.LogError("SimpleTimer :: wait time cannot be less or equal 0");
		}
		SimpleTimerTimeBased simpleTimerTimeBased = new SimpleTimerTimeBased();
		simpleTimerTimeBased.waitMaxInMs = waitInMs;
		simpleTimerTimeBased.reset();
		actor.addComponent(simpleTimerTimeBased);
		return simpleTimerTimeBased;
	}
}
