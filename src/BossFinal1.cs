/*
 * Builds the final boss actor: it registers with the enemy manager, attaches render and physics
 * components plus four logic components (camera scroll, flower loop, movement, attacks), then
 * removes a duplicate boss if one exists. After that, the boss is driven entirely by text
 * messages. receiveMessage splits each message on underscores, takes the first piece as the
 * command, and forwards it to the matching component or sub-component. Commands that carry a
 * number read it from the second piece.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class BossFinal1 : Spawn {

	
	public LogicBossFinal1FlowerLoop logicFlowerLoop;
	public LogicBossFinal1Camera logicCamera;
	public LogicBossFinalMove logicBossMove;
	public LogicBossFinalAtk logicBossAtk;

	/// <summary>
	/// Registering with the enemy manager must come before destroyOtherBoss, so that this new
	/// instance is counted in the duplicate check.
	/// </summary>
	public BossFinal1() {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.EMPTY);
		physicComponent = PhysicComponent.addToActor(this);
		logicCamera = addComponent(new LogicBossFinal1Camera(this)) as LogicBossFinal1Camera;
		logicFlowerLoop = addComponent(new LogicBossFinal1FlowerLoop(this)) as LogicBossFinal1FlowerLoop;
		logicBossMove = addComponent(new LogicBossFinalMove(this)) as LogicBossFinalMove;
		logicBossAtk = addComponent(new LogicBossFinalAtk(this)) as LogicBossFinalAtk;
		destroyOtherBoss();
	}

	/// <summary>
	/// Collects every BossFinal1 the enemy manager holds. If there are two or more, it destroys
	/// only the first entry of that list, so with three instances two would remain.
	/// </summary>
	public static void destroyOtherBoss() {
		VectorFlash<Actor> all = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(BossFinal1), new VectorFlash<Actor>());
		if (all.Length > 1) {
			BossFinal1 obj = all[0] as BossFinal1;
			obj.destroy();
		}
	}

	/// <summary>
	/// Empty override, so a call leaves the boss position untouched.
	/// </summary>
	public override void setRandomPos() {		
	}
	
	/// <summary>
	/// A message like "camSpeed_2.5" splits into ["camSpeed", "2.5"]. A command not listed here is
	/// silently ignored because there is no default branch.
	/// </summary>
	public override void receiveMessage(string str) {
		string[] split = str.Split('_');
		switch (split[0]) {
			case "introRandom":
				logicFlowerLoop.playIntroRandom();
				break;
			case "autoPlayIntro":
				logicFlowerLoop.autoPlayIntro(true);
				break;
			case "stopAutoPlayIntro":
				logicFlowerLoop.autoPlayIntro(false);
				break;
			case "tweenWidthToSmallTunnel":
				logicFlowerLoop.tweenWidthToSmallTunnel();
				break;	

			// Named tower positions are fixed horizontal offsets for both flower sides: right 500,
			// left -400, centre 0.
			case "setFlowerTowerRight":
				logicFlowerLoop.tweenOffsetXTo(500);
				break;
			case "setFlowerTowerLeft":
				logicFlowerLoop.tweenOffsetXTo(-400);
				break;		
			case "setFlowerTowerCenter":
				logicFlowerLoop.tweenOffsetXTo(0);
				break;		
			// Moves the towers to offset 0 at once instead of tweening there.
			case "setFlowerTowerQuick":
				logicFlowerLoop.tweenOffsetXToQuick(0);
				break;
			case "jumpRandom":
				logicFlowerLoop.jumpRandom();
				break;	
			case "jumpRandomBottom":
				logicFlowerLoop.jumpRandomBottom();
				break;				
			case "jumpRandomUp":
				logicFlowerLoop.jumpRandomUp();
				break;
			
			case "jumpWallRandom":
				logicFlowerLoop.jumpWallRandom();
				break;			


			// Unlike the other jump commands, this one picks the side by the boss position rather
			// than alternating.
			case "jumpWallRandomAwayFromBoss":
				logicFlowerLoop.jumpWallRandomAwayFromBoss();
				break;			


			case "shootCannon":
				logicBossAtk.logicCannon.shootLaserBiDirection();
				break;				

			case "shootLazer":
				logicBossAtk.logicCannon.shootLaser();
				break;	

			case "shootSpectrum":
				logicBossAtk.logicJump.shootSpectrumAllDirection();
				break;	

			case "cannonJump":
				logicBossAtk.logicJump.cannonJump();
				break;	

			case "introRampUp":
				logicBossAtk.logicRampUp.playIntro();
				break;	
			case "rampDown":
				logicBossAtk.logicRampDown.playRampDown();
				break;				
			case "introRampDown":
				logicBossAtk.logicRampDown.playIntro();
				break;			

			case "rampUpLazerStart":
				logicBossAtk.logicRampUp.shootLazerStart();
				break;	
			case "rampUpLazer":
				logicBossAtk.logicRampUp.shootLazer();
				break;	
			case "rampDownLazerStart":
				logicBossAtk.logicRampDown.shootLazerStart();
				break;	
			case "rampDownEyeAnim":
				logicBossAtk.logicRampDown.playEyeAnim();
				break;	
			case "rampDownExplode":
				logicBossAtk.logicRampDown.explode();
				break;		
			case "rampDownLazer":
				logicBossAtk.logicRampDown.shootLazer();
				break;
			case "rampDownIntro":
				logicBossAtk.logicRampDown.playIntro();
				break;
			// The ramp-down jumps go to the movement component's ramp-down logic. Every other ramp
			// command goes to the attack component.
			case "rampDownJump":
				logicBossMove.logicRampDown.jump();
				break;
			case "rampDownJumpEnd":
				logicBossMove.logicRampDown.jump2();
				break;		

			case "rampDownSelect":
				logicBossAtk.logicRampDown.selectRotation();
				break;		
			case "rampDownEnd":
				logicBossAtk.logicRampDown.end();
				break;		
			
			case "cannonOut":
				logicBossAtk.logicCannon.playOutro();
				break;	
			
			case "hideAllFlowers":
				logicFlowerLoop.resetAllToEmpty();
				break;				
			case "resetFlowers":
				logicFlowerLoop.resetFlowers();
				break;				
			case "playCrown":
				logicBossAtk.playCrown();
				break;					
			case "playCrown2":
				logicBossAtk.playCrown2();
				break;				
			case "endCrown":
				logicBossAtk.playCrownOutro();
				break;				

			// The cases from here on read split[1], so the message must include an underscore and
			// a value, e.g. "tweenWidthTo_300" tweens both sides to width 300.
			case "tweenWidthSpeedTo": { 
				float speed = FlashUtils.myParseFloat(split[1]);
				logicFlowerLoop.tweenWidthSpeedTo(speed);
				break;
			}			

			case "tweenXSpeedTo": { 
				float speed = FlashUtils.myParseFloat(split[1]);
				logicFlowerLoop.tweenXSpeedTo(speed);
				break;
			}			

			// The slide-speed commands and camSpeedQuick parse their value as an int; the other
			// value commands parse a float.
			case "tweenSlideYSpeedTo": { 
				int speed = FlashUtils.myParseInt(split[1]);
				logicFlowerLoop.tweenSlideYSpeedTo(speed);
				break;
			}

			case "tweenSlideYSpeedToQuick": { 
				int speed = FlashUtils.myParseInt(split[1]);
				logicFlowerLoop.tweenSlideYSpeedToQuick(speed);
				break;
			}

			case "tweenWidthTo": {
				float w = FlashUtils.myParseFloat(split[1]);
				logicFlowerLoop.tweenWidthTo(w);
				break;
			}
			case "tweenWidthToQuick": {
				float w = FlashUtils.myParseFloat(split[1]);
				logicFlowerLoop.tweenWidthToQuick(w);
				break;
			}

			case "setFlowerTowerTo": {
				float x = FlashUtils.myParseFloat(split[1]);
				logicFlowerLoop.tweenOffsetXTo(x);
				break;
			}
			case "setFlowerTowerToQuick": {
				float x = FlashUtils.myParseFloat(split[1]);
				logicFlowerLoop.tweenOffsetXToQuick(x);
				break;
			}
			case "camSpeed": {
				float speed = FlashUtils.myParseFloat(split[1]);
				logicCamera.setSpeed(speed);
				break;
			}
			case "camSpeedQuick": {
				int speed = FlashUtils.myParseInt(split[1]);
				logicCamera.setSpeedQuick(speed);
				break;
			}

			

		}
		
	}

	/// <summary>
	/// Factory that returns a new boss; the constructor has already registered it and removed any
	/// duplicate.
	/// </summary>
	public static BossFinal1 create() {
		return new BossFinal1();
	}

}
