/*
 * Tracks three countdowns for a hero: dash invincibility, respawn or hit invincibility, and a
 * delay before items can be collected. Each timer is created already completed, so the hero starts
 * vulnerable and able to collect. The set methods restart a timer, and the queries read whether it
 * has run out. Each frame the item collision circle is enabled only when the hero's control is
 * enabled and the collect delay has finished.
 */
using UnityEngine;

public class HeroCooldown : ActorComponent
{
	public SimpleTimer timerInvincibilityFromDash;
	public SimpleTimer timerInvincibilityFromRespawn;
	public SimpleTimer timerItemCollectCooldown;

	public Hero hero;

	public HeroCooldown()
	{
		timerInvincibilityFromDash = createTimer(19);
		timerInvincibilityFromRespawn = createTimer(getCooldownOnThisLvl());
		timerItemCollectCooldown = createTimer(120);
	}

	private int getCooldownOnThisLvl()
	{
		if(MetaGameProgress.instance.modelTypeOfGame.isPromoEvent())
		{
			return 120;
		}
		if(MetaGameProgress.instance.IsEmpty())
		{
			// Non-promo games with empty progress get a shorter respawn invincibility, 60 instead
			// of 120.
			return 5 * 12;
		}
		return 120;
	}

	public override void start()
	{
		base.start();
		hero = (Hero)actor;
		hero.addComponent(timerInvincibilityFromDash);
		hero.addComponent(timerInvincibilityFromRespawn);
		hero.addComponent(timerItemCollectCooldown);
	}

	public override void update()
	{
		base.update();
		hero.circleColComponentItem.enabled = hero.controlComponent.enabled && canCollectGhost();
	}

	private SimpleTimer createTimer(int wait)
	{
		SimpleTimer t = new SimpleTimer();
		t.waitMax = wait;
		t.complete();
		return t;
	}

	public void setCannotCollectGhostFromRespawn()
	{
		timerItemCollectCooldown.reset();
	}

	public void setInvincibleFromRespawn()
	{
		timerInvincibilityFromRespawn.reset();
	}

	public void stopInvincibleTimer()
	{
		timerInvincibilityFromRespawn.complete();
	}

	public void setInvincibleFromHit()
	{
		// Hits reuse the respawn timer, so isInvincibleFromRespawn and
		// getInvincibleCooldownLeftPrct also reflect hit invincibility.
		timerInvincibilityFromRespawn.reset();
	}

	public void setInvincibleFromDash()
	{
		timerInvincibilityFromDash.reset();
	}

	public bool isInvincible()
	{
		return isInvincibleFromDash() || isInvincibleFromRespawn();
	}

	public bool isInvincibleFromDash()
	{
		return !timerInvincibilityFromDash.isCompleted();
	}

	public bool isInvincibleFromRespawn()
	{
		return !timerInvincibilityFromRespawn.isCompleted();
	}

	public bool canCollectGhost()
	{
		return timerItemCollectCooldown.isCompleted();
	}

	public float getInvincibleCooldownLeftPrct()
	{
		return timerInvincibilityFromRespawn.getPrctLeft();
	}

	public static HeroCooldown addToActor(Actor actor)
	{
		HeroCooldown component = new HeroCooldown();
		actor.addComponent(component);
		return component;
	}
}
