using UnityEngine;
/// <summary>
/// Counts down a frame-based wait from waitMax by 1 per update. It reports completion and a
/// completed or remaining fraction. A waitMax of 0 or less never completes, and both fractions read
/// 0.
/// </summary>
public class SimpleTimer : ActorComponent
{
	public float wait;

	public float waitMax = 1f;

	public bool relativeToGameSpeed;

	public SimpleTimer()
	{
	}

	public void reset()
	{
		wait = waitMax;
	}

	public void complete()
	{
		wait = 0f;
	}

	public override void update()
	{
		base.update();
		if (wait > 0f)
		{
			// Non-integer waits can end below zero: 2.5 goes to 1.5, 0.5 and then -0.5, which
			// makes getPrctCompleted 1.2.
			wait -= 1f;
		}
	}

	public bool isCompleted()
	{
		if (waitMax <= 0f)
		{
			return false;
		}
		return wait <= 0f;
	}

	public float getPrctCompleted()
	{
		if (waitMax <= 0f)
		{
			return 0f;
		}
		// With waitMax 30 after 10 updates, wait is 20 and the result is 1 - 20/30, or about 0.33.
		return 1f - wait / waitMax;
	}

	public float getPrctLeft()
	{
		if (waitMax <= 0f)
		{
			return 0f;
		}
		return wait / waitMax;
	}

	public static SimpleTimer addToActor(float wait, Actor actor)
	{
		if (wait <= 0f)
		{
			// The error is only logged; the timer is still created and attached.
			Debug.LogError("SimpleTimer :: wait time cannot be less or equal 0");
		}
		SimpleTimer simpleTimer = new SimpleTimer();
		simpleTimer.waitMax = wait;
		simpleTimer.reset();
		actor.addComponent(simpleTimer);
		return simpleTimer;
	}
}
