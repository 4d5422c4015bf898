/*
 * Turns the hero's move input into physics velocity each frame. Another component writes moveInput
 * and isDashing beforehand. update either freezes the hero while the static PAUSE_CONTROL flag is
 * set, or blends speed toward the dash or normal value and writes vx and vy. If a dash starts with
 * no input, the hero is pushed rightward with a small random vertical wobble. Idle frames and a
 * periodic position sample are reported to RegisterManager.
 */
using UnityEngine;

public class HeroControl : ActorComponent {
	/// <summary>
	/// Static, so setting it freezes every HeroControl at once.
	/// </summary>
	public static bool PAUSE_CONTROL = false;
    public bool isDashing;
	private bool shouldDashForward;
	
	public Point moveInput = new Point();
	public float speed = 5f;
	public float speedNormal = 5f;
	private float speedDash = 20f;
	
	public Hero hero;
	private HeroDashComponent dashComponent;
	private int NoMoveFrame;
	private int positionCheckFrame;
	
	public HeroControl() {
		
	}
	
	override public void start() {
        base.start();
		hero = (Hero)actor;
		dashComponent = (HeroDashComponent)hero.getComponent(typeof(HeroDashComponent));
	}
	
	public void resetInput(){
        moveInput.x = 0;
		moveInput.y = 0;
		this.isDashing = false;
	}
	
    override public void update() {
        base.update();
		
		if(PAUSE_CONTROL){
			hero.physicComponent.stopMovement();
			return;
		}
        applyMoveInputToHero();
    }

    public void applyMoveInputToHero() {
		//------------speed / end dash dummy
		if(dashComponent.isDashing){
			if(speed != speedDash) {
				// Evaluated only on the first dashing frame, while speed is not yet speedDash, so
				// a dash begun from standstill keeps auto-moving until the player gives input.
				shouldDashForward = !isMoving();
				speed = speedDash;
			}
			if(!isMoving() && shouldDashForward) {
				moveInput.x = 1;
				moveInput.y = Utils.pickNumberBetween(MathFlash.random(), -0.25f, 0.25f);
			}else{
				shouldDashForward = false;
			}
		}else{
			// Eases 10% of the gap per frame: from 20 toward 5, speed goes 20, 18.5, 17.15 and so
			// on.
			speed += (speedNormal - speed) * 0.1f;
			shouldDashForward = false;
		}
       


		if (isMoving()) {
            actor.physicComponent.vx = moveInput.x * speed;
            actor.physicComponent.vy = moveInput.y * speed;
			
			
			NoMoveFrame = 0;
        } else {
			if (actor.physicComponent.isMoving()) {
				actor.physicComponent.vx = 0;
				actor.physicComponent.vy = 0;
				
				hero.heroRenderer.animIdleSquash();
			}
			
			NoMoveFrame++;
			// Reported on every idle frame after the 60th, not just once.
			if(NoMoveFrame > 60)
			{
				RegisterManager.instance.RegisterNoMovement(hero.modelPlayer);
			}
        }
        positionCheckFrame++;
        
        // The counter reaches 31 before resetting, so a position is sent once every 31 updates.
        if (positionCheckFrame > 30)
        {
            positionCheckFrame    = 0;
            RegisterManager.instance.RegisterPlayerPosition(hero.modelPlayer, actor.px, actor.py);
        }
    }
	public bool isMoving() {
        return moveInput.x != 0 || moveInput.y != 0;
    }

	public static HeroControl addToActor(Actor actor) {
        HeroControl component = new HeroControl();
        actor.addComponent(component);
        return component;
    }
}
