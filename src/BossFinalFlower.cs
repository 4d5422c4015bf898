/*
 * A flower enemy that attaches to a camera edge and rotates to face inward. It plays an intro,
 * jump or wall-jump animation and then returns to an idle loop. The idle loop's frame is kept in
 * step with the music position. Every animation end re-registers onEnd, so the flower re-snaps to
 * the edge and re-syncs the idle frame on each cycle. A jump fires a ring of 30 red bullets at
 * frame 84.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class BossFinalFlower : Enemy {

	/// <summary>
	/// When true, the idle loop is shifted by half of the 922-unit cycle.
	/// </summary>
	public bool isOnHalfBeat;
	public ModelSide modelSide;
	/// <summary>
	/// Distance pushed inward from the camera edge: added on the left side, subtracted on the
	/// right.
	/// </summary>
	public float offsetXFromSide = 0;
	public float offsetX = 0;
	/// <summary>
	/// Subtracted from the jukebox position before the idle cycle is computed.
	/// </summary>
	float firstbeatOffset = 1100;

	public BossFinalFlower() {
		renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
		// The flower is created hidden, and it is not destroyed when it leaves the camera bounds.
		logicDestroyOutSideOfCamBounds.enabled = false;
	}

	public override void start() {
		base.start();
		refresh();
	}

	public void playIntro() {
		renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_FLOWER_INTRO_ANIM);
		renderComponent.animView.addEndCallback(new Callback(onEndIntro));
		refreshRotation();
	}

	public void jump() {
		renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_FLOWER_JUMP_ANIM);
		renderComponent.animView.addEndCallback(new Callback(onEndJump));
		renderComponent.animView.addCallbackOnFrame(new Callback(onAtk), 84);
		refreshRotation();
	}


	public void jumpWall() {
		renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_FLOWER_JUMP_WALL_ANIM);
		renderComponent.animView.addEndCallback(new Callback(onEndJump));
		refreshRotation();
	}

	void onAtk() {
		explode();
	}

	/// <summary>
	/// The shot origin is moved 492 units away from the flower's edge (positive x on the left side,
	/// negative on the right). The ring is fired from there, and px is then restored, so the flower
	/// itself does not move.
	/// </summary>
	public void explode() {
		WeaponCircleComponent w = WeaponCircleComponent.addWeaponCircleToActor(this);
		w.ammoNum = 30;
		w.rotOffset = 0;
		w.circleVelocity = 10;
		w.ammoClass = typeof(RedAmmo);
		float offsetToOut = 246*2;
		if (modelSide.isEquals(ModelSideEnum.RIGHT)) {
			offsetToOut *= -1;
		}
		px += offsetToOut;
		w.shoot(0, 0);
		px -= offsetToOut;

	}

	void onEndIntro() {
		renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_FLOWER_IDLE_ANIM);
		refresh();
		renderComponent.animView.addEndCallback(new Callback(onEnd));
	}

	void onEndJump() {
		renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_FLOWER_IDLE_ANIM);
		refresh();
		renderComponent.animView.addEndCallback(new Callback(onEnd));
	}

	void onEnd() {
		refresh();
		renderComponent.animView.addEndCallback(new Callback(onEnd));
	}

	/// <summary>
	/// Out of bounds only when more than 100 units below the camera's visible bottom; leaving above
	/// or at the sides does not count.
	/// </summary>
	public bool isOOB() {
		if (py > CameraFlash.mainCamera.boundsFOV.bottom + 100) {
			return true;
		}
		return false;
	}

	public override void refresh() {
		base.refresh();
		refreshRotation();
		refreshAnimBasedOnTimeline();
	}

	/// <summary>
	/// Snaps to the camera edge first, then applies the side offset and offsetX. The sprite is
	/// rotated to the angle of the next side counter-clockwise, on both the view and its inner
	/// animation.
	/// </summary>
	void refreshRotation() {
		modelSide.setToCamEdge(this);
		if (modelSide.isEquals(ModelSideEnum.RIGHT)) {
			px -= offsetXFromSide;
		} else {
			px += offsetXFromSide;
		}
		px += offsetX;
		renderComponent.animView.rotation = modelSide.getNextCounterClockWise().getAngle();
		renderComponent.animView.anim.rotation = (float)modelSide.getNextCounterClockWise().getAngle();
	}

	/// <summary>
	/// Maps the music position into a 922-unit cycle. E.g. jukebox position 2483 gives pos 1383,
	/// remainder 461, ratio 0.5, so a 20-frame idle jumps to frame 10. Half-beat flowers add 461
	/// first, which puts them half a cycle later.
	/// </summary>
	void refreshAnimBasedOnTimeline() {
		if (!isIdle())return;
		if (timeline.music == null) return;

		float pos = timeline.getJukeboxPosition() - firstbeatOffset;
		int nbFrames = renderComponent.animView.getNbFrames(); 
		float speed = 922f;
		if (isOnHalfBeat) {
			pos += speed * 0.5f;
		}
		float p = pos % speed;
		float pRatio = p / speed;
		int currentFrame = MathFlash.ceilInt(nbFrames * pRatio);
	  
		renderComponent.animView.gotoAndPlay(currentFrame);
	}

	public bool isJumping() {
		return renderComponent.isPlayingAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_FLOWER_JUMP_ANIM);
	}

	public bool isIdle() {
		return renderComponent.isPlayingAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_FLOWER_IDLE_ANIM);
	}

	public bool isIntro() {
		return renderComponent.isPlayingAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_FLOWER_INTRO_ANIM);
	}

	public bool isHidden() {
		return renderComponent.isPlayingAnim(ModelFlashAnimationEnum.EMPTY);
	}


	/// <summary>
	/// Skips setAnim when already hidden, which avoids restarting the empty animation.
	/// </summary>
	public void playHide() {
		if (isHidden())return;
		renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY );
	}

	/// <summary>
	/// Clears both offsets before refresh, so the flower lands back exactly on its camera edge.
	/// </summary>
	public void reset() {
		playHide();
		offsetX = 0;
		offsetXFromSide = 0;
		refresh();
	}
}
