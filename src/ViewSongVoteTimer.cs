/// <summary>
/// Drives a countdown bar from a 6-second SimpleTimerTimeBased. The timer stays disabled until
/// startTimer resets and enables it. Each update refreshes the bar's x from the fraction left and
/// shows the bar only while the timer is enabled and not completed. destroy puts the clip back at
/// its starting x.
/// </summary>
public class ViewSongVoteTimer : ViewBase
	{
		public SimpleTimerTimeBased simpleTimer;

		private float initialX;

		public ViewSongVoteTimer(Actor pActor, DisplayObject pVisual)
			: base(pActor, pVisual)
		{
			simpleTimer = actor.addComponent(new SimpleTimerTimeBased()) as SimpleTimerTimeBased;
			simpleTimer.waitMaxInMs = 6000f;
			simpleTimer.enabled = false;
			// Kept so destroy can restore the position that refresh keeps changing.
			initialX = visual.x;
		}

		public void startTimer()
		{
			simpleTimer.reset();
			simpleTimer.enabled = true;
		}

		public override void update()
		{
			base.update();
			refresh();
		}

		public override void refresh()
		{
			base.refresh();
			// x is the fraction left times 1280, so 0.5 places the bar at x = 640.
			visual.x = simpleTimer.getPrctLeft() * 1280f;
			visual.visible = isTimerVisible();
		}

		public override void destroy()
		{
			base.destroy();
			visual.x = initialX;
		}

		private bool isTimerVisible()
		{
			if (!simpleTimer.enabled)
			{
				return false;
			}
			if (simpleTimer.isCompleted())
			{
				return false;
			}
			return true;
		}

		public bool isTimerCompleted()
		{
			// A disabled timer counts as neither completed nor running, so both queries return
			// false before startTimer.
			if (!simpleTimer.enabled)
			{
				return false;
			}
			return simpleTimer.isCompleted();
		}

		public bool isTimerRunning()
		{
			if (!simpleTimer.enabled)
			{
				return false;
			}
			return !simpleTimer.isCompleted();
		}

		internal void quickComplete()
		{
			simpleTimer.complete();
		}

		internal void pause()
		{
			simpleTimer.pause();
		}

		internal void unpause()
		{
			simpleTimer.unpause();
		}
	}
