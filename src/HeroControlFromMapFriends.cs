/*
 * Drives an extra player's hero on the map. While the controller gives stick input, the hero's own
 * HeroControl is enabled and steers. After input stops for waitManual frames, this component takes
 * over and circles the followed hero. Auto mode advances an orbit angle by rotSpeed each frame,
 * places the target at distFromHero's value from follow, and steers toward it. A disconnect
 * request in auto mode disconnects the player and destroys the actor. start needs
 * HeroDashComponent and HeroControl already on the actor, and follow must be set before the first
 * auto update.
 */
using UnityEngine;

public class HeroControlFromMapFriends : ActorComponent {
	public HeroDashComponent dashComponent;
	public HeroControl heroControl;
	public MetaPlayer myController;
	
	public Hero follow;
	
	public Point moveInput = new Point();
	public float speed = 5f;
	public float speedAuto = 5f;
	public float speedManual = 5f;
	public float speedDash = 20f;
	public float thresholdDead = 0.3f;
	
	public TweenNumberComponent distFromHero = new TweenNumberComponent();
	public float rotSpeed = 5;
	public float rot;
	private bool manualControl;
	public float waitManual = 60;//1sec
	
	public HeroControlFromMapFriends() {
		
	}
	
	override public void start() {
        base.start();
		dashComponent = (HeroDashComponent)actor.getComponent(typeof(HeroDashComponent));
		heroControl = (HeroControl)actor.getComponent(typeof(HeroControl));
		actor.addComponent(distFromHero);
		distFromHero.gotoValue = 60;
		distFromHero.value = 60;
		// A random phase and speed offset keep several followers from orbiting in lockstep.
		rotSpeed += MathFlash.random()*3;
		rot = MathFlash.random() * 360;
		manualControl = false;
		waitManual = 60;
		myController = PlayerManager.instance.getFromModel(heroControl.hero.modelPlayer);
	}
	
    override public void update() {
        base.update();
		listenToController();
		applyThreshold();
		if(isMoving()) {
			manualControl = true;
			waitManual = 60;
		}
		
		if(manualControl) {
			if(!isMoving()) {
				// waitManual is restored whenever input resumes, so each idle spell counts down
				// from the full delay.
				waitManual--;
				if (waitManual < 0) {
					manualControl = false;
				}
			}
		}else{
			if(deconnectInput()) {
				deconnnectAndDie();
				return;
			}
			autoMove();
			applyMoveInputToHero();
		}
		// HeroControl is enabled exactly while manual control lasts, so only one of the two steers
		// the hero.
		heroControl.enabled = manualControl;
    }
	
	private void autoMove() {
		rot += rotSpeed;
		int newX = (int)(follow.px + MyMath.myCos(rot) * distFromHero.value);
		int newY = (int)(follow.py + MyMath.mySin(rot) * distFromHero.value);
		
		moveInput.x =  newX - actor.px;
		moveInput.y =  newY - actor.py;
		// Example: with speed 5, an orbit point 30 away gives a unit vector, while one 3 away
		// gives length 0.6, so the hero slows as it arrives.
		float dist =  moveInput.length;
		if(dist > speed) {
			moveInput.normalize(1);
		}else{
			moveInput.normalize(dist / speed);	
		}
		
		
	}
	
	
	private void listenToController() {
		moveInput.x = myController.getAxisOfAction(ModelControlActionEnum.AXIS_MOVE_X);
		moveInput.y = myController.getAxisOfAction(ModelControlActionEnum.AXIS_MOVE_Y);
	}
	
	private void applyThreshold() {
		if(MathFlash.abs(moveInput.x) < thresholdDead) moveInput.x = 0;
		if(MathFlash.abs(moveInput.y) < thresholdDead) moveInput.y = 0;
	}
	private void deconnnectAndDie() {
        PlayerManager.instance.disconnectPlayer(heroControl.hero.modelPlayer);
        actor.destroy();
	}
	public bool deconnectInput() {
		return myController.isDisconnectInput();
	}

    private void applyMoveInputToHero() {

		//------------speed / end dash dummy
		if(dashComponent.isDashing){
			speed = speedDash;
		}else{
			speed += ((manualControl?speedAuto:speedManual) - speed) * 0.1f;
		}
       

        if (isMoving()) {
            actor.physicComponent.vx = moveInput.x * speed;
            actor.physicComponent.vy = moveInput.y * speed;
			
        }  else {
			//stop
			if (actor.physicComponent.vx != 0 || actor.physicComponent.vy != 0) {
				actor.physicComponent.vx = 0;
				actor.physicComponent.vy = 0;

			    EffectSquash itemSquash = EffectSquash.addToActor(actor);
			    itemSquash.numRevolution = 2;
				
			}
        }
        
    }
	public bool isMoving() {
        // A disabled component reports no movement even while stick input is held.
        if(!enabled) return false;
        return moveInput.x != 0 || moveInput.y != 0;
    }

	public static HeroControlFromMapFriends addToActor(Actor actor) {
        HeroControlFromMapFriends component = new HeroControlFromMapFriends();
        actor.addComponent(component);
        return component;
    }
}
