/*
 * Puffs smoke behind the CloseToMe boss while its tired animation plays. On each update, if the
 * current frame is a multiple of 4, one smoke effect is spawned near the head. It is placed with a
 * random position offset and a random tilt.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossCloseToMeSmoke : ActorComponent {
	
	BossCloseToMe boss;

	public LogicBossCloseToMeSmoke(BossCloseToMe pBoss) {
		boss = pBoss;
	}

	public void playAnim() {
		boss.SetAnimAndCol(ModelFlashAnimationEnum.BOSS_CLOSETOME_TIRED_ANIM);
	}

	public override void update() {
		base.update();
		checkToBoucane();	
	}

	void createBoucane() {
		float px = boss.px + headMc.x + MathFlash.random() * 120 - 60;
		float py = boss.py + headMc.y - MathFlash.random() * 100;
		GameEffectPlayOnce gfx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.BOSS_CLOSETOME_SMOKE_ANIM, px, py); 
		gfx.renderComponent.animView.rotation = MathFlash.random() * 90 - 45;
	}

	void checkToBoucane() {
		if (!hasToShakeCam())return;
		createBoucane();
	}

	 /// <summary>
	 /// True on frames 0, 4, 8 and so on of the tired animation only. If the frame does not advance
	 /// between updates, the same frame can spawn several puffs.
	 /// </summary>
	 bool hasToShakeCam() {
		if (!isValidAnim())return false;
		
		int f = boss.renderComponent.animView.getCurrentFrame();
		if (f % 4 != 0)return false;
		return true;
	}

	 bool isValidAnim() {
		if (!boss.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_CLOSETOME_TIRED_ANIM))return false;
		return true;
	}

	/// <summary>
	/// The child clip "headMc" is looked up by name on every access, so the tired animation must
	/// contain it.
	/// </summary>
	public MovieClip headMc {
		get { return (MovieClip)boss.renderComponent.animView.anim.getChildByName("headMc"); }
	}

}
