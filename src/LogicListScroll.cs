/*
 * Turns UI direction input into list navigation callbacks: a press calls the matching callback at
 * once, and holding the direction repeats it after a delay. All four directions share one held
 * timer. Nothing runs while a popup is open unless disabledByPopups is false.
 */
using UnityEngine;

public class LogicListScroll : ActorComponent {

	private const float TIME_TO_START_SCROLLING = 0.5f;
	private const float TIME_BETWEEN_SCROLLS = 0.1f;
	/// <summary>
	/// Unscaled seconds since the last press; every press resets it to zero.
	/// </summary>
	private float timeDirectionHeld = 0.0f;

	public Callback selectUpCallback;
	public Callback selectDownCallback;
	public Callback selectLeftCallback;
	public Callback selectRightCallback;
	public bool disabledByPopups = true;

	public LogicListScroll()
	{
	}

	public override void update()
	{
		base.update();

        if (disabledByPopups && UIBase.hasAPopupUI())
        {
            return;
        }
        // detect up/down/left/right buttons pressed
        if (InputManager.inputUiUp())
		{
			if (selectUpCallback != null)
				selectUpCallback.call();
			timeDirectionHeld = 0f;
		}
		if( InputManager.inputUiDown())
		{
			if (selectDownCallback != null)
				selectDownCallback.call();
			timeDirectionHeld = 0f;
		}
		if( InputManager.inputUiLeft())
		{
			if (selectLeftCallback != null)
				selectLeftCallback.call();
			timeDirectionHeld = 0f;
		}
		if( InputManager.inputUiRight())
		{
			if (selectRightCallback != null)
				selectRightCallback.call();
			timeDirectionHeld = 0f;
		}

		// detect up/down/left/right buttons held
		if( InputManager.inputUiUpHeld() )
		{
			IncrementTimeHeld(selectUpCallback);
		}
		if( InputManager.inputUiDownHeld() )
		{
			IncrementTimeHeld(selectDownCallback);
		}
		if( InputManager.inputUiLeftHeld() )
		{
			IncrementTimeHeld(selectLeftCallback);
		}
		if( InputManager.inputUiRightHeld() )
		{
			IncrementTimeHeld(selectRightCallback);
		}
	}

	void IncrementTimeHeld(Callback callbackToCall)
	{
		timeDirectionHeld += UnityEngine.Time.unscaledDeltaTime;
		if (timeDirectionHeld > TIME_TO_START_SCROLLING)
		{
			float timeOver = timeDirectionHeld - TIME_TO_START_SCROLLING;
			if (timeOver > TIME_BETWEEN_SCROLLS)
			{
				// Sets the timer back to exactly 0.5, so the next repeat needs another 0.1 s and
				// any extra time is dropped. At 60 fps the first repeat fires after about 0.6 s of
				// holding, then roughly every seventh frame.
				timeDirectionHeld -= timeOver;
				if (callbackToCall != null)
					callbackToCall.call();
			}
		}
	}
}
