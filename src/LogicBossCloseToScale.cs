/// <summary>
/// Each update, recomputes the CloseToMe boss scale from its timeline and applies it to the boss
/// view, so other logic can read it through getScale.
/// </summary>
public class LogicBossCloseToScale : ActorComponent {
	
	BossCloseToMe boss;
	public float scale = 1;

	public LogicBossCloseToScale(BossCloseToMe pBoss) {
		boss = pBoss;
	}

	public override void update() {
		base.update();
		scale = getScaleBasedOnTImeline();
		refresh();
	}

	public override void refresh() {
		base.refresh();
		boss.renderComponent.animView.setScale(scale);
	}

	public float getScale() {
		return scale;
	}

	 /// <summary>
	 /// Returns half size before and during the warning and full size once idle time is complete.
	 /// Otherwise it grows with the outro: time-left 0.4 gives 0.5 + 0.6 * 0.5 = 0.8.
	 /// </summary>
	 float getScaleBasedOnTImeline() {
		if (boss.timeline.isInWarningTime()) {
			return 0.5f;
		} else if (boss.timeline.isBeforeWarning()) {
			return 0.5f;
		} else if (boss.timeline.isIdleTimeComplete()) {
			return 1;
		}
		return 0.5f + (1-boss.timeline.getTimeLeftOutroPrct()) * 0.5f;
	}


}
