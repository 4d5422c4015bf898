/*
 * Runs the cannon jump: it starts the boss jump and a non-looping jump clip, spins the shot angle
 * while that clip plays, and on frame 28 ends the jump with a radial burst of red ammo. It also
 * builds the spectrum bars that the cannon and ramp-down logics spawn along rotationShoot, and the
 * ammo bursts that the ramp-down explode uses. logicAtk is only available after start.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossFinalAtkJump : ActorComponent {

	BossFinal1 boss;
	LogicBossFinalAtk logicAtk;
	int numShoot;
	public bool isJumping;

	public LogicBossFinalAtkJump (BossFinal1 pBoss) : base() {
		boss = pBoss;
	}
	public override void start () {
		base.start();
		logicAtk = boss.logicBossAtk;
	}

	public void shootSpectrumAllDirection (){
		cannonJump();
		// A second callback on frame 28 adds eight bars alongside the burst from onJump.
		boss.renderComponent.animView.addCallbackOnFrame(new Callback(shootSpectrumGroup), 28);
	}

	public void cannonJump (){
		// During the crown outro the boss is not moved, isJumping is left as it is, and the intro
		// variant of the clip plays, so updateJumpingRotation does not spin.
		if(!isCrownOutroAnim()){
			boss.logicBossMove.jump();
			isJumping = true;
		}
		// Later shootLaser calls step by 22.5 degrees.
		logicAtk.logicCannon.rotationBetweenShot = 22.5f;
		ModelFlashAnimation anim = getCannonJumpAnim();
		boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
		boss.renderComponent.setAnim(anim);
		boss.renderComponent.animView.addCallbackOnFrame(new Callback(onJump), 28);
		boss.renderComponent.animView.isLooping = false;
        // Same 90-degree correction as the cannon's refreshRotation.
        float rotCorrected = logicAtk.rotationShoot - 90;
		boss.renderComponent.animView.rotation = rotCorrected;
		(boss.renderComponent.animView.anim as DisplayObject).rotation = rotCorrected;
		boss.renderComponent.animView.refresh ();

	}

	bool isCrownOutroAnim(){
		return boss.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_CROWN_OUTRO_ANIM);
	}

	ModelFlashAnimation getCannonJumpAnim (){
		if(isCrownOutroAnim()){
			return ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_CANNON_JUMP_INTRO_ANIM;
		}else{
			return ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_CANNON_JUMP_ANIM;
		}
	}

	void onJump(){
		boss.logicBossMove.stopJump();
		explode( 15);
		isJumping=false;
		EffectFlashColor.create2(0xFFFFFF, 5, 0.5f);
	}


	public void explode (float speed){
		WeaponCircleComponent weapon = WeaponCircleComponent.addWeaponCircleToActor(boss);
		weapon.ammoNum = 30;
		// The start angle is drawn from metaSpawn using numShoot, so each burst's pattern follows
		// the call count.
		weapon.rotOffset = MyMath.randomFromMetaSpawn(boss.metaSpawn, numShoot++)  * 360;
		weapon.circleVelocity = speed;
		weapon.ammoClass = typeof(RedAmmo);
		weapon.shoot(0,0);
	}

	public void explodeAdv (float speed, float vx, float vy){
		WeaponCircleComponent weapon = WeaponCircleComponent.addWeaponCircleToActor(boss);
		weapon.ammoNum = 30;
		weapon.rotOffset = MyMath.randomFromMetaSpawn(boss.metaSpawn, numShoot++)  * 360;
		weapon.circleVelocity = speed;
		weapon.ammoClass = typeof(RedAmmo);
		weapon.shoot(vx,vy);
	}

	public void shootSpectrumGroup (){
		for (int i = 0; i < 8; i++) {
			// Bars are placed at 0, 45, 90 and so on up to 315 degrees.
			shootSpectrumSingle(i * 360f/8f);
		}
	}

	public void shootSpectrumSingle (float rot){
		FxSpectrumBar beam = new FxSpectrumBar ();
		beam.syncWithMusic (ModelSpawnEnum.FX_SPECTRUM_BAR, boss);
		beam.skipWarningTime ();
		beam.metaSpawn.getTimeline ().setOutro (600);
		// Placed 280 units out, farther than the 180 used by the small bar.
		beam.px = boss.px + MyMath.myCos (rot) * 280;
		beam.py = boss.py + MyMath.mySin (rot) * 280;
		beam.rotation = rot;
		beam.widthRandom = 0;
		beam.widthCurrentPosition = 0;
		beam.widthOffset = 600;
		beam.wiggleSpeed = .1f;
		beam.width = 600;
		beam.modelAnim = ModelFlashAnimationEnum.FX_SPECTRUM_BAR_SIDE_4_ANIM;
	}

	public void shootSpectrumSingleSmall (float rot){
		FxSpectrumBar beam = new FxSpectrumBar ();
		beam.syncWithMusic (ModelSpawnEnum.FX_SPECTRUM_BAR, boss);
		beam.skipWarningTime ();
		beam.metaSpawn.getTimeline ().setOutro (300);
		beam.px = boss.px + MyMath.myCos (rot) * 180;
		beam.py = boss.py + MyMath.mySin (rot) * 180;
		beam.rotation = rot;
		beam.widthRandom = 0;
		beam.widthCurrentPosition = 0;
		beam.widthOffset = 800;
		beam.wiggleSpeed = .1f;
		beam.width = 800;
		beam.size = .75f;
		// Gives the bar a vertical speed opposite to the camera speed.
		beam.physicComponent.vy = -boss.logicCamera.getSpeed();
		beam.modelAnim = ModelFlashAnimationEnum.FX_SPECTRUM_BAR_SIDE_3_ANIM;
	}

	override public void update (){
		base.update();
		updateJumpingRotation();
	}

	void updateJumpingRotation (){
		if(!isjumpingAnim())return;
		if(!isJumping)return;
		// Turns 10 degrees per update, so nine updates make a quarter turn.
		logicAtk.rotationShoot-=10f;
		logicAtk.logicCannon.refreshRotation();
	}

	bool isjumpingAnim (){
		return boss.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_CANNON_JUMP_ANIM);
	}

}
