/*
 * Starts and ends the hero's dash. On each update a dash begins if HeroControl's dash flag is set,
 * no dash is running, the cooldown has completed and HeroControl is enabled. Starting logs the
 * dash, counts it for a local player in challenge runs, makes the hero invincible, spawns
 * particles and hits enemies within 75 units. A wait callback ends the dash after dashTime and
 * restarts the 10-step cooldown.
 */
using UnityEngine;

public class HeroDashComponent : ActorComponent {
	public bool isChallengeRun;
	
	public float dashTime = 9;
	
	public bool isDashing = false;
	
	public HeroControl heroControl;
	public HeroParticuleComponent heroParticule;
	public HeroCooldown heroCooldown;
	public SimpleTimer dashCooldown;
	public CallbackWaitEffect timerDash;
	public HeroDashComponent() {

	}

	override public void start() {
        base.start();
        dashCooldown = SimpleTimer.addToActor(10, actor);
		heroCooldown = (HeroCooldown)actor.getComponent(typeof(HeroCooldown));
		heroControl = (HeroControl)actor.getComponent(typeof(HeroControl));
		heroParticule = (HeroParticuleComponent)actor.getComponent(typeof(HeroParticuleComponent));
	}
    override public void update() {
        base.update();
		if(inputForDash() && canDash()) {
			startDash();
		}
    }
    public void startDash() {
		Hero pHero = (Hero)actor;
		RegisterManager.instance.RegisterDash(pHero.modelPlayer);
		if(pHero.metaPlayer.modelPlayerType.isLocal() && isChallengeRun)
		{
			MetaGameProgress.instance.addChallengeDash();
		}
		isDashing = true;
		timerDash = CallbackWaitEffect.addWaitCallFctToActor(actor, stopDash, dashTime);
		// The dash length is not stretched or shrunk by changes in game speed.
		timerDash.relativeToGameSpeed = false;
        heroParticule.createDashParticule();
        heroCooldown.setInvincibleFromDash();
		CollisionCircleComponent.attackTargets(actor, Enemy.allCollision, actor.px, actor.py, 75f * 1 + 0, 0, 0);
    }
	private void stopDash() {
		isDashing = false;
		dashCooldown.reset();
	}
	
	public bool canDash()
	{
		// isDashing blocks re-triggering mid-dash, and the cooldown only starts once stopDash has
		// run.
		return !isDashing && dashCooldownReady() && heroControl.enabled;
	}
	
	public bool dashCooldownReady()
	{
		return dashCooldown.isCompleted();
	}
	
	public bool inputForDash() {
        return heroControl.isDashing;
    }
	
	public static HeroDashComponent addToActor(Actor actor, ActorNormalLevelLogic pLevelLogic) {
		HeroDashComponent component = new HeroDashComponent();
		component.isChallengeRun = pLevelLogic is ActorChallengeLevelLogic;
        actor.addComponent(component);
        return component;
    }
}
