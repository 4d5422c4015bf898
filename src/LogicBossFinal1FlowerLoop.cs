/// <summary>
/// Coordinates the boss's two flower columns, left and right. Width, offset, speed and reset
/// commands are passed to both sides in the same way. Intro and jump commands go to a single side:
/// it alternates between sides, or for the away-from-boss jump it is chosen from the boss position
/// relative to the camera.
/// </summary>
public class LogicBossFinal1FlowerLoop : ActorComponent {
	
	BossFinal1 boss;
	
	LogicBossFinal1FlowerLoopSide left;
	LogicBossFinal1FlowerLoopSide right;

	int numRandom;

	/// <summary>
	/// Both sides are built here but only attached to the boss in start, so they begin updating
	/// once this component starts.
	/// </summary>
	public LogicBossFinal1FlowerLoop(BossFinal1 pBoss) {
		boss = pBoss;
		left = new LogicBossFinal1FlowerLoopSide(boss, ModelSideEnum.LEFT);
		right = new LogicBossFinal1FlowerLoopSide(boss, ModelSideEnum.RIGHT);
	}

	public override void start() {
		base.start();
		boss.addComponent(left);
		boss.addComponent(right);
	}

	public void resetAllToEmpty() {
		left.resetAllToEmpty();
		right.resetAllToEmpty();
	}

	public void playIntroRandom() {
		LogicBossFinal1FlowerLoopSide side = pickRandomSide();
		side.playIntroRandom();
	}

	public void jumpRandom() {
		LogicBossFinal1FlowerLoopSide side = pickRandomSide();
		side.jumpRandom();
	}

	public void jumpRandomBottom() {
		LogicBossFinal1FlowerLoopSide side = pickRandomSide();
		side.jumpRandomBottom();
	}

	public void jumpRandomUp() {
		LogicBossFinal1FlowerLoopSide side = pickRandomSide();
		side.jumpRandomUp();
	}


	public void jumpWallRandom() {
		LogicBossFinal1FlowerLoopSide side = pickRandomSide();
		side.jumpWallRandom();
	}


	public void jumpWallRandomAwayFromBoss() {
		LogicBossFinal1FlowerLoopSide side = pickSideAwayFromBoss();
		side.jumpWallRandomAwayFromBoss();
	}

	/// <summary>
	/// When the boss is left of the camera's px, the right side is used; otherwise, including an
	/// exact tie, the left side is used.
	/// </summary>
	LogicBossFinal1FlowerLoopSide pickSideAwayFromBoss() {
		if (boss.px < CameraFlash.mainCamera.px) {
			return right;
		} else {
			return left;
		}
	}


	/// <summary>
	/// Not random: the counter alternates sides. The first call gives 1, so right; the next gives
	/// 2, so left; and so on. Both single-side commands share this counter.
	/// </summary>
	LogicBossFinal1FlowerLoopSide pickRandomSide() {
		numRandom++;
		if (numRandom % 2 == 0) {
			return left;
		} else {
			return right;
		}
	}

	/// <summary>
	/// Sets the same flag on both sides; the sides decide what it triggers.
	/// </summary>
	public void autoPlayIntro(bool b) {
		left.autoPlayIntro = b;
		right.autoPlayIntro = b;
	}

	public void tweenWidthToSmallTunnel() {
		left.tweenWidthToSmallTunnel();
		right.tweenWidthToSmallTunnel();
	}

	public void tweenWidthTo(float w) {
		left.tweenWidthTo(w);
		right.tweenWidthTo(w);
	}

	public void tweenWidthToQuick(float w) {
		left.tweenWidthToQuick(w);
		right.tweenWidthToQuick(w);
	}

	public void tweenOffsetXTo(float x) {
		left.tweenOffsetXTo(x);
		right.tweenOffsetXTo(x);
	}

	public void tweenOffsetXToQuick(float x) {
		left.tweenOffsetXToQuick(x);
		right.tweenOffsetXToQuick(x);
	}

	public void tweenXSpeedTo(float s) {
		left.tweenXSpeedTo(s);
		right.tweenXSpeedTo(s);
	}

	public void tweenWidthSpeedTo(float s) {
		left.tweenWidthSpeedTo(s);
		right.tweenWidthSpeedTo(s);
	}

	public void resetFlowers() {
		left.resetAll();
		right.resetAll();
	}

	public void tweenSlideYSpeedTo(int s) {
		left.tweenSlideYSpeedTo(s);
		right.tweenSlideYSpeedTo(s);
	}

	public void tweenSlideYSpeedToQuick(int s) {
		left.tweenSlideYSpeedToQuick(s);
		right.tweenSlideYSpeedToQuick(s);
	}

}
