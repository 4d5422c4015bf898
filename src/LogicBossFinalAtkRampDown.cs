/*
 * Drives the ramp-down phase: an intro clip, then a looping ramp-down clip in which the face clip
 * turns to rotationShoot and lasers fire in fans of three. A disabled rotation tween is enabled by
 * selectRotation to swing the aim to a random angle on the other side of -90. Each update copies
 * the tween value into rotationShoot until shootLazer disables the tween again. A warning clip
 * fades in during the last ten frames of the face clip and is hidden otherwise.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossFinalAtkRampDown : ActorComponent {

	BossFinal1 boss;
	/// <summary>
	/// Counts laser starts and is also the index for the random draw in selectRotation, so both
	/// advance it and its parity depends on both.
	/// </summary>
	public int shootIteration;
	public TweenNumberComponent tweenRot;
	
	public LogicBossFinalAtkRampDown  (BossFinal1 pBoss) : base() {
		boss = pBoss;
		tweenRot = new TweenNumberComponent ();
		tweenRot.gotoValue = -90;
		tweenRot.value = -90;
		// Off until selectRotation, so update leaves rotationShoot alone.
		tweenRot.enabled = false;
	}

	public override void start () {
		base.start();
		boss.addComponent (tweenRot);
	}

	public void playRampDown (){
		boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_RAMP_DOWN_ANIM);
		boss.logicBossAtk.logicCannon.refreshVisualGotoFrame ();
		boss.renderComponent.animView.isLooping = true;
		shootLazerStart ();
		refreshRotation ();
		// Zeroed after shootLazerStart has used its incremented value.
		shootIteration = 0;
	}

	public void playIntro (){
		boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_RAMP_DOWN_INTRO_ANIM);
		boss.renderComponent.animView.isLooping = false;
		boss.logicBossMove.prepareForRampDown();
	}

	public void shootLazerStart (){
		shootIteration++;
		// An even count selects the RampDown2 reset, an odd count the other.
		if(isSmallIterationTurn()){
			boss.logicBossAtk.resetRotationForRampDown2();
		}else{
			boss.logicBossAtk.resetRotationForRampDown();
		}
		refreshRotation ();
	}

	bool isSmallIterationTurn(){
		return (shootIteration %2) == 0;
	}

	public void explode (){
		// Burst speed grows with camera speed; for example, a camera speed of 5 gives 20.
		float speed = 15 + boss.logicCamera.getSpeed();
		boss.logicBossAtk.logicJump.explodeAdv(speed,0,0);
		boss.logicBossAtk.logicCannon.shakeEye ();
		boss.logicBossAtk.logicCannon.shakeFace ();
		EffectFlashColor.create2(0xFFFFFF, 5, 0.5f);
	}

	public void shootLazer(){
		shootLazerTri();
		tweenRot.enabled = false;
	}

	public void shootLazerTri (){
		float rotBackup = boss.logicBossAtk.rotationShoot;
		shootLazerAt(rotBackup - 45);
		shootLazerAt(rotBackup);
		shootLazerAt(rotBackup + 45);
		// Restores the centre angle after the shots at -45, 0 and +45.
		boss.logicBossAtk.rotationShoot = rotBackup;
	}

	public void shootLazerAt (float rot){
		boss.logicBossAtk.rotationShoot = rot;
		boss.logicBossAtk.logicCannon.shootLasertest();
		boss.logicBossAtk.logicCannon.createCanonBlast();
		boss.logicBossAtk.logicJump.shootSpectrumSingleSmall(boss.logicBossAtk.rotationShoot);
		boss.logicBossAtk.logicCannon.kickbackFaceAccordingToRotationShoot();
	}

	public void refreshRotation (){
		if(faceToRotateMc == null) return;
		float rotCorrected = boss.logicBossAtk.rotationShoot;
		// No 90-degree correction here, unlike the cannon; the warning clip gets the -90 instead.
		faceToRotateMc.rotation = rotCorrected;
		faceToRotateMc.transform.forceUniform = true;

		warningMc.rotation = rotCorrected-90;
		warningMc.transform.forceUniform = true;
		warningMc.updateInternal = false;
	}

	public void resetTween (){
		// Normalises into the range from -360 up to 0 before seeding the tween: 90 becomes -270
		// and -450 becomes -90. Value and target are set equal so the tween starts at rest.
		while(boss.logicBossAtk.rotationShoot >= 0){
			boss.logicBossAtk.rotationShoot -= 360;
		}
		while(boss.logicBossAtk.rotationShoot < -360){
			boss.logicBossAtk.rotationShoot += 360;
		}
		tweenRot.gotoValue = boss.logicBossAtk.rotationShoot;
		tweenRot.value = boss.logicBossAtk.rotationShoot;
	}

	public void playEyeAnim(){
		boss.logicBossAtk.logicCannon.playEyeAnim();
	}

	override public void update (){
		base.update();
		refreshAlphaWarning ();
		refreshRotSelect();
	}

	void refreshRotSelect (){
		if(!tweenRot.enabled)return;
		boss.logicBossAtk.rotationShoot = tweenRot.value;
		refreshRotation ();
	}

	public void selectRotation (){
		float rotOffset = MyMath.randomFromMetaSpawn (boss.metaSpawn, shootIteration++) * 30;
		// Swings to the other side of -90. From the initial -90 the target is -80 plus the offset,
		// so a draw of 0.5 gives -65; the next call then gives -100 minus the offset.
		if(tweenRot.gotoValue > -90){
			tweenRot.gotoValue  = -100 - rotOffset;
		}else{
			tweenRot.gotoValue  = -80 + rotOffset;
		}
		tweenRot.enabled = true;
	}

	void refreshAlphaWarning (){
		if(warningMc == null) return;
		if(faceToRotateMc == null) return;

		// True only during the last ten frames of the face clip.
		bool warningVisible = faceToRotateMc.currentFrame >= faceToRotateMc.totalFrames - 10;
		if(warningVisible){
			// Gains 0.05 per update, so it reaches full alpha after 20 updates and is clamped
			// there.
			warningMc.alpha += .05f;
			warningMc.visible = true;
			if(warningMc.alpha > 1){
				warningMc.alpha = 1;
			}
		}else{
			warningMc.alpha = 0f;
			warningMc.visible = false;
		}
	}

	public MovieClip headMc {
		get{
			return (MovieClip)((DisplayObjectContainer)boss.renderComponent.animView.anim).getChildByName("headMc");
		}
	}

	public MovieClip warningMc {
		get{
			return (MovieClip)((DisplayObjectContainer)boss.renderComponent.animView.anim).getChildByName("warningMc");
		}
	}

	public MovieClip faceToRotateMc {
		get{
			if (headMc == null) return null;
			return (MovieClip)headMc.getChildByName("faceToRotateMc");
		}
	}

	public MovieClip eyeMc {
		get{
			return headMc.getChildByName ("eyeMc") as MovieClip;
		}
	}

	public void end (){
		boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
	}
}
