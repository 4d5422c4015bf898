/*
 * Owns the boss's four attack logics and the shot angle rotationShoot, which the cannon, jump and
 * ramp-down logics all read and change. start registers each sub-logic on the boss so they update
 * with it. The crown methods switch the boss to a non-looping crown clip and tell the movement
 * logic to start or end the crown phase.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossFinalAtk : ActorComponent {
    BossFinal1 boss;
    public LogicBossFinalAtkCannon logicCannon;
    public LogicBossFinalAtkJump logicJump;
    public LogicBossFinalAtkRampUp logicRampUp;
    public LogicBossFinalAtkRampDown logicRampDown;
    
	/// <summary>
	/// Shot direction in degrees; the cannon view subtracts 90, so a value of 90 leaves the view
	/// unrotated.
	/// </summary>
	public float rotationShoot = 90;

    public LogicBossFinalAtk (BossFinal1 pBoss) : base() {
        boss = pBoss;
        logicCannon = new LogicBossFinalAtkCannon(boss);
        logicJump = new LogicBossFinalAtkJump(boss);
        logicRampUp = new LogicBossFinalAtkRampUp(pBoss);
        logicRampDown = new LogicBossFinalAtkRampDown(pBoss);
    }

    public override void start () {
        base.start();
        boss.addComponent(logicCannon);
        boss.addComponent(logicJump);
        boss.addComponent(logicRampUp);
        boss.addComponent(logicRampDown);
    }

    public void resetRotationForRampUp (){
        rotationShoot = 90;
    }

    public void resetRotationForRampDown (){
        rotationShoot = -90;
		// A zero step keeps the aim fixed across repeated shootLaser calls.
		logicCannon.rotationBetweenShot = 0;
    }

	public void resetRotationForRampDown2 (){
		rotationShoot = -90;
		logicCannon.rotationBetweenShot = 0;
	}

	public void playCrown (){
		boss.renderComponent.animView.setAnim(ModelFlashAnimationEnum.EMPTY);
		boss.renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_CROWN_INTRO_ANIM);
		boss.renderComponent.animView.isLooping = false; 
		boss.logicBossMove.startUpsideDown();

	}

	public void playCrown2 (){
		boss.renderComponent.animView.setAnim(ModelFlashAnimationEnum.EMPTY);
		boss.renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_CROWN_INTRO_2_ANIM);
		boss.renderComponent.animView.isLooping = false; 
		boss.logicBossMove.startUpsideDown();

	}

	public void playCrownOutro (){
		boss.renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_CROWN_OUTRO_ANIM);
		boss.renderComponent.animView.isLooping = false; 
		boss.logicBossMove.endCrown();
		boss.refresh();
		// A stronger shake than the 20 used after cannon shots.
		EffectShake.addToActor(boss, 50, 50);

	}
}
