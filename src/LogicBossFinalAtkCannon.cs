/*
 * Fires the boss cannon along the shared rotationShoot angle. Each shot spawns a beam, a burst of
 * 30 particles and a small spectrum bar, then kicks the boss or its face clip back against the
 * shot direction. The face, head and eye clips are looked up by name inside whichever animation is
 * currently set, so they change when the animation changes. shootLaser switches to the cannon
 * animation only when it is not already playing, and it steps the angle before each shot.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossFinalAtkCannon : ActorComponent {
    LogicGotoFrame logicGoToFrame;
    LogicGotoFrame logicGoToFrameEye;
    BossFinal1 boss;
    LogicBossFinalAtk logicAtk;
	int numParticle;
	/// <summary>
	/// Degrees subtracted from rotationShoot on each shootLaser; for example, starting from 90 with
	/// a step of 30, three shots aim at 60, 30 and 0.
	/// </summary>
	public float rotationBetweenShot = 30;

    public LogicBossFinalAtkCannon (BossFinal1 pBoss) : base() {
        boss = pBoss;
        logicGoToFrame = new LogicGotoFrame(1, null);
        logicGoToFrameEye = new LogicGotoFrame(1, null);
    }
    public override void start () {
        base.start();
		boss.addComponent(logicGoToFrame);
		boss.addComponent(logicGoToFrameEye);
        logicAtk = boss.logicBossAtk;
    }

	public void playOutro (){
		boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_CANNON_OUT_ANIM);
		boss.renderComponent.animView.isLooping = false;
	}

	public void shootLaser (){
		setValidAnim();
        logicAtk.rotationShoot-=rotationBetweenShot;
        refreshRotation();
		shootLasertest();
		createCanonBlast();
		logicAtk.logicJump.shootSpectrumSingleSmall(logicAtk.rotationShoot);
		// Only the shot angle changes here, so the side shots of shootLaserBiDirection reuse this
		// same pattern.
		kickbackAccordingToRotationShoot();
	}

	public void shootLaserBiDirection (){
		setValidAnim();
        refreshRotation();
		shootLasertest();
		createCanonBlast();
		logicAtk.logicJump.shootSpectrumSingleSmall(logicAtk.rotationShoot);
		kickbackAccordingToRotationShoot();

		// Adds shots at +45 and -45 degrees and restores the angle after each, so the net angle is
		// unchanged; only the centre shot kicks the boss back.
		logicAtk.rotationShoot += 45;
		shootLasertest();
		createCanonBlast();
		logicAtk.logicJump.shootSpectrumSingleSmall(logicAtk.rotationShoot);
		logicAtk.rotationShoot -= 45;

		logicAtk.rotationShoot -= 45;
		shootLasertest();
		createCanonBlast();
		logicAtk.logicJump.shootSpectrumSingleSmall(logicAtk.rotationShoot);
		logicAtk.rotationShoot += 45;

	}

	public void kickbackAccordingToRotationShoot (){
		// Pushes 50 units against the shot direction: at rotationShoot 0 the push is (-50, 0).
		EffectKickBack.addToActor(boss, MyMath.myCos(logicAtk.rotationShoot) * -50, MyMath.mySin(logicAtk.rotationShoot) * -50);
		EffectShake.addToActor(boss, 20, 20);
	}

	public void kickbackFaceAccordingToRotationShoot (){
		if(faceToRotateMc == null) return;
		EffectKickBackUI.addToActor(boss, faceToRotateMc, MyMath.myCos(logicAtk.rotationShoot) * -50, MyMath.mySin(logicAtk.rotationShoot) * -50);
		if(eyeMc == null) return;
		EffectKickBackUI.addToActor(boss, eyeMc, MyMath.myCos(logicAtk.rotationShoot) * -50, MyMath.mySin(logicAtk.rotationShoot) * -50);
	}

    public void refreshRotation (){
		// Subtracting 90 maps rotationShoot 90 to a view rotation of 0; both the view and its
		// inner display object get the value.
		float rotCorrected = logicAtk.rotationShoot - 90;
        boss.renderComponent.animView.rotation = rotCorrected;
        (boss.renderComponent.animView.anim as DisplayObject).rotation = rotCorrected;
		boss.renderComponent.animView.refresh ();
    }

	public void shootLasertest (){
		// Restarts the face clip from frame 1 for every beam.
		faceToRotateMc.gotoAndPlay(1);
		Beam beam = new Beam ();
		beam.syncWithMusic (ModelSpawnEnum.BEAM_ON_CAMEDGE, boss);
		beam.skipWarningTime ();
		beam.metaSpawn.getTimeline ().addTime (-500);
		beam.metaSpawn.getTimeline ().setOutro (600);
		beam.scale = 2f;
		// The beam starts 180 units out from the boss along the shot angle.
		beam.px = boss.px + MyMath.myCos (logicAtk.rotationShoot) * 180;
		beam.py = boss.py + MyMath.mySin (logicAtk.rotationShoot) * 180;
		beam.angle = logicAtk.rotationShoot;
		beam.refresh ();
	}

	public void playEyeAnim(){
		if(eyeMc == null) return;
		eyeMc.gotoAndPlay(1);
	}

	void setValidAnim (){
		// When the cannon animation is newly set, the face and eye clips are parked on their last
		// frame.
		if(isValidAnim())return;
		boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_CANNON_ANIM);
		refreshVisualGotoFrame ();
	}

	public void refreshVisualGotoFrame (){
		logicGoToFrame.visualMc = faceToRotateMc;
		logicGoToFrame.frame = faceToRotateMc.totalFrames;
		logicGoToFrame.quickGoto ();
		if(eyeMc != null){
			logicGoToFrameEye.visualMc = eyeMc;
			logicGoToFrameEye.frame = eyeMc.totalFrames;
			logicGoToFrameEye.quickGoto ();
		}
	}

	public void createCanonBlast(){
		// Ten rounds of three particles at -15, 0 and +15 degrees give 30 particles, with forces
		// from 1 to 12 before createParticule adds 1.
		for (int i = 0; i < 10; i++) {
			createParticule ( i+1		       , boss.logicBossAtk.rotationShoot-15);
			createParticule ( i+2  		       , boss.logicBossAtk.rotationShoot);
			createParticule ( i+3       	   , boss.logicBossAtk.rotationShoot+15);
		}
	}

	public void shakeEye (){
		if(eyeMc == null) return;
		EffectShakeUI.addToActor(boss, eyeMc, 20, 20);
	}

	public void shakeFace (){
		if(faceToRotateMc == null) return;
		EffectShakeUI.addToActor(boss, faceToRotateMc, 20, 20);
	}

	GameEffect createParticule( float force, float rotationParticule){
		// Four draws per particle, so numParticle advances by 4 each time.
		float xRandom = MyMath.randomFromMetaSpawn (boss.metaSpawn, numParticle++);
		float yRandom = MyMath.randomFromMetaSpawn (boss.metaSpawn, numParticle++);
		float xRandom2 = MyMath.randomFromMetaSpawn (boss.metaSpawn, numParticle++);
		float yRandom2 = MyMath.randomFromMetaSpawn (boss.metaSpawn, numParticle++);

		GameEffect e = GameEffectPlayOnce.createStaticFx (CameraFlashContainers.instance.backFxVisual,ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_CANNON_PARTICLE_ANIM,
			actor.px + xRandom  * 20 - 10,
			actor.py + yRandom * 20 - 10);
		e.physicComponent = PhysicComponent.addToActor (e);
		// Example: force 2 becomes 3, so the base velocity is 3 units along the angle.
		force++;
		e.physicComponent.vx = MyMath.myCos (rotationParticule) * force;
		e.physicComponent.vy = MyMath.mySin (rotationParticule) * force;

		// Random spread: a draw of 0.5 adds nothing, lower draws subtract and higher draws add, up
		// to half the force either way.
		e.physicComponent.vx += xRandom2 * force - force * .5f;
		e.physicComponent.vy += yRandom2 * force - force * .5f;

		// Moves the particle 120 units out along the angle, ahead of the boss.
		e.px += MyMath.myCos (rotationParticule) * 120;
		e.py += MyMath.mySin (rotationParticule) * 120;

		LogicSlowDownFadeOut l = LogicSlowDownFadeOut.addToActor(e);
		l.ease.x = .9f;
		l.ease.y = .9f;

		// Starts at scale 2 and eases toward 0 at 0.05, and the actor is destroyed when the tween
		// ends.
		EffectScaleBackTo1 s = EffectScaleBackTo1.addToActor(e, 2, 2);
		s.ease = .05f;
		s.scaleGotoX = 0;
		s.scaleGotoY = 0;
		s.destroyActorOnEnd = true;
		return e;
	}


	public bool isValidAnim (){
		return boss.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_CANNON_ANIM);
	}

	public MovieClip headMc {
		get{
			// Read fresh on every access from the current animation.
			return (MovieClip)((DisplayObjectContainer)boss.renderComponent.animView.anim).getChildByName("headMc");
		}
	}

	public MovieClip faceToRotateMc {
		get{
			MovieClip headMcChild = headMc;
			if(headMcChild != null) return headMcChild.getChildByName("faceToRotateMc") as MovieClip;
			else return null;
		}
	}

	public MovieClip eyeMc {
		get{
			if (headMc == null) return null;
			return headMc.getChildByName ("eyeMc") as MovieClip;
		}
	}


}
