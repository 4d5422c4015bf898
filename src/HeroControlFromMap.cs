/*
 * Walks an actor toward gotoPoint on a map. Each update recomputes the offset to the target. Once
 * the offset is no longer than speed, the actor snaps onto the target, input clears and
 * callbackOnArrive fires once. Otherwise the offset is dead-zoned, normalised to unit length and
 * scaled by a speed that eases back toward speedNormal after a dash. The setSpeedTo methods only
 * change speedNormal, so the new speed is reached gradually rather than at once.
 */
using UnityEngine;

public class HeroControlFromMap : ActorComponent {
	public HeroDashComponent dashComponent;
	public Callback callbackOnArrive;
	
	public Point moveInput = new Point();
	public float speed = 10f;
	public float speedNormal = 10f;
	public float speedRun = 10f;
	public float speedDash = 20f;
	public float thresholdDead = 0.3f;
	public Point gotoPoint = new Point();
	public bool autoMoveBasedOnInput = true;
	
	public HeroControlFromMap() {
		
	}
	
	override public void start() {
        base.start();
		dashComponent = (HeroDashComponent)actor.getComponent(typeof(HeroDashComponent));
	}
	
    override public void update() {
        base.update();
        moveInput.x = gotoPoint.x - actor.px;
		moveInput.y = gotoPoint.y - actor.py;

		// Example: with speed 10, a target 8 units away is snapped to this frame instead of being
		// overshot.
		if (moveInput.Length <= speed) {
			actor.px = gotoPoint.x;
			actor.py = gotoPoint.y;
			moveInput.x = 0;
			moveInput.y = 0;
			callCallback();
		}
		applyThreshold();
		
		if(isMoving()) {
			moveInput.normalize(1);	
		}
		
		applyMoveInputToHero();
    }
	
	public void quickGoto() {
		actor.px = gotoPoint.x;
		actor.py = gotoPoint.y;
		moveInput.x = 0;
		moveInput.y = 0;
	}
	
	public void stopOnGotoPoint() {
		actor.px = gotoPoint.x;
		actor.py = gotoPoint.y;
		moveInput.x = 0;
		moveInput.y = 0;

	    EffectSquash itemSquash = EffectSquash.addToActor(actor);
	    itemSquash.numRevolution = 2;
		
	}
	/// <summary>
	/// Retargets to the current position, so the next update computes a zero offset and the actor
	/// stays still.
	/// </summary>
	public void stopWhereYouAre() {
		gotoPoint.x = actor.px;
		gotoPoint.y = actor.py;
		moveInput.x = 0;
		moveInput.y = 0;
		applyMoveInputToHero();
	}
	
	
	public void callCallback() {
		// Cleared before the call, so a callback that assigns a new callbackOnArrive keeps it, and
		// the same callback cannot run twice.
		Callback temp = callbackOnArrive;
		callbackOnArrive = null;
		if (temp != null)
		temp.call();
	}
	
	
	private void applyThreshold() {
		// Applied per axis: an offset of (0.2, 5) becomes (0, 5), dropping small drift on one axis
		// only.
		if(MathFlash.abs(moveInput.x) < thresholdDead) moveInput.x = 0;
		if(MathFlash.abs(moveInput.y) < thresholdDead) moveInput.y = 0;
	}
	
    private void applyMoveInputToHero() {

		//------------speed / end dash dummy
		if(dashComponent.isDashing == true){
			speed = speedDash;
		}else{
			speed += (speedNormal - speed) * 0.1f;
		}
       

        if (isMoving()) {
            actor.physicComponent.vx = moveInput.x * speed;
            actor.physicComponent.vy = moveInput.y * speed;
			
        }  else {
			//stop
			if (actor.physicComponent.vx != 0 || actor.physicComponent.vy != 0) {
				actor.physicComponent.vx = 0;
				actor.physicComponent.vy = 0;
			}
        }
        
    }
	public bool isMoving() {
        return moveInput.x != 0 || moveInput.y != 0;
    }

	public static HeroControlFromMap addToActor(Actor actor) {
        HeroControlFromMap component = new HeroControlFromMap();
        actor.addComponent(component);
        return component;
    }
	
	public void setSpeedToNormal() {
		speedNormal = 10;
	}
	public void setSpeedToComingFromAnotherMap() {
		speedNormal = 5;
	}
    public void setSpeedToComingFromAnotherMapCavern()
    {
        speedNormal = 7;
    }
    public bool canMove() {
        // The debug flag overrides the component's enabled state.
        if(VersionInfo.DEBUG_freeMoveInMap) return true;
        return enabled;
    }
}
