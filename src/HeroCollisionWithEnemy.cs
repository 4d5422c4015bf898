/*
 * Handles a hero's enemy collision circle. start hooks onCollision into the circle's callback. A
 * collision first records a dash hit if the hero is dash-invincible, then stops while any
 * invincibility lasts. Another hero only pushes this one back and locks its control for 30. An
 * enemy costs 1 hp and is recorded in the stats: a death plays the die animation and calls
 * callbackOnDead, while a survivable hit flashes, grants hit invincibility, reuses the push-back
 * and plays the hit animation.
 */
using Assets.src.com.galdetra.effect;
using UnityEngine;

public class HeroCollisionWithEnemy : ActorComponent 
{
	private Hero hero;
	private CollisionCircleComponent circleColComponentEnemy;
    public Callback callbackOnDead;

    /// <summary>
    /// Reads the hero's enemy circle at construction, so the hero must have created it first.
    /// </summary>
    public HeroCollisionWithEnemy(Hero pHero)
	{
		this.hero = pHero;
		this.circleColComponentEnemy = this.hero.circleColComponentEnemy;
	}

	public override void start()
	{
		base.start();
		this.circleColComponentEnemy.callbackOnCollision = new Callback(this.onCollision);
	}
	
	private void onCollision()
	{
		if(!this.circleColComponentEnemy.enabled)
		{
			return;
		}

        // This runs before the invincibility return, so dash hits are recorded even though they
        // deal no damage.
        if (hero.heroCooldown.isInvincibleFromDash())
        {
            RegisterManager.instance.RegisterDashHit(hero.modelPlayer);
        }

        if (this.hero.heroCooldown.isInvincible())
        {
            return;
        }
		
		if(circleColComponentEnemy.hasCollidedWith is Hero)
		{
			this.hitByOtherActor(this.circleColComponentEnemy.hasCollidedWith as Hero);
		}
        else
        {
            if (this.hero.heroCooldown.isInvincible())
            {
                return;
            }
            this.hitByEnemy(circleColComponentEnemy.hasCollidedWith);
            
		}
	}

	/// <summary>
	/// Control and facing updates stay off until restoreControl runs after the 30 wait.
	/// </summary>
	private void hitByOtherActor(Actor h)
	{
		this.hero.controlComponent.enabled = false;
		hero.heroRenderer.canUpdateDirection = false;
		hero.heroPushedBack.pushByEnemy(h);
        checkToRumbleOnHit();
		CallbackWaitEffect.addWaitCallFctToActor(actor, this.restoreControl, 30);
	}

    private void checkToRumbleOnHit()
    {
        hero.metaPlayer.RumbleController(0.5f, 0.5f);
    }

    private void restoreControl()
    {
        this.hero.controlComponent.enabled = true;
        this.hero.heroRenderer.canUpdateDirection = true;
        this.hero.heroPushedBack.stopRotate();
    }

    private void hitByEnemy(Actor h)
    {

        // Checked before damage, so only the hit taken from full health counts as first.
        if (hero.lifeComponent.IsFullHealth())
        {
            RegisterManager.instance.RegisterFirstHit(hero.modelPlayer);
        }

        hero.lifeComponent.damage(1);
        RegisterManager.instance.RegisterHit(this.hero.modelPlayer, this.hero.lifeComponent.hp);
        if (hero.lifeComponent.isDead)
        {
            animDie();
            this.die();
            RegisterManager.instance.RegisterDeath(this.hero.modelPlayer);
            return;
        }

        EffectFlashColor blinkHit = EffectFlashColor.create(0xd70153, 10);
        blinkHit.useGameSpeed = false;

        this.hero.heroCooldown.setInvincibleFromHit();


        // After the damage, enemy hits reuse the hero-versus-hero push-back and control lock.
        hitByOtherActor(h);


        this.animHit();
    }



    public void animHit()
    {
		GameEffect.explosion((int)this.hero.px, (int)this.hero.py, hero.metaPlayer.metaPlayerInfo.GetShape(), 15);
		// Hit and death sounds are skipped in party mode.
		if(!IsPlayerInPartyMode())
		{
            ModelSoundEnum.playRandomHit();
        }
        LightFXManager.SetHit(Color.white);

        EffectBlinking.addToActor(actor, 120, 0xd70153);
    }

    public void animDie()
    {
		GameEffect.explosion((int)this.hero.px, (int)this.hero.py, hero.metaPlayer.metaPlayerInfo.GetShape(), 15);
		GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_DIE_ANIM, (int)actor.px, (int)actor.py);
		// The death effect destroys itself after 1000.
		CallbackTimerEffect.addWaitCallFctToActor(fx, fx.destroy, 1000);

		if (IsPlayerInPartyMode() == false)
        {
            JukeBox.playSound(ModelSoundEnum.ID_SFX_EXPLOSION_5);
        }
        
    }

	private bool IsPlayerInPartyMode()
	{
		if (hero.actorNormalLevelLogic != null && hero.actorNormalLevelLogic is ActorArcadeLevelLogic)
		{
			ActorArcadeLevelLogic levelLogicArcade = (ActorArcadeLevelLogic)hero.actorNormalLevelLogic;
			if (levelLogicArcade != null && levelLogicArcade.isParty)
			{
				return true;
			}
		}

		return false;
    }

    private void die()
	{
		if(this.callbackOnDead != null)
		{
			this.callbackOnDead.call();
		}
	}

    
}
