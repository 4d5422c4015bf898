/*
 * Adds the normal-level death and rescue cycle and the ending sequence to LogicPlayers. Every hero
 * that resurrectPlayer returns gets heroDead as its death callback. heroDead destroys the hero,
 * then either rewinds the music when no hero is left or leaves a ghost; collecting that ghost
 * calls onCollectGhost to revive the player at the ghost's spot. Rescues, deaths and rewinds are
 * counted in the game stats. For the ending, setFullPower adds a disabled LogicFullPowerWeapon to
 * each hero and startAtk turns it on or off. lazerAtk fires its laser, and placeForLastBoss eases
 * heroes into fixed spots with control locked until the ease ends.
 */
using System;
using UnityEngine;

public class LogicPlayersNormalLevel : LogicPlayers
{	
	public LogicPlayersNormalLevel(ActorNormalLevelLogic pActorNormalGame) : base(pActorNormalGame)
	{
	}

	public virtual void onCollectGhost(HeroGhost ghost)
	{
		Hero hero = resurrectPlayer(ghost.modelPlayer);
		
		// Party mode uses the hero's full life; the base isPartyMode keeps it at 1.
		int life = 1;

		if (isPartyMode())
		{
			life = hero.getLifeMax(actorNormalGame);
		}

		hero.Resurect(life);
		playResurrectSound();

		// Set after resurrectPlayer, so the ghost's position overrides the x that the override
		// assigns.
		hero.px = ghost.px;
		hero.py = ghost.py;
		hero.renderComponent.refresh();

		EffectShake.addToActor(hero, 30,30);

		MetaGameProgress.instance.metaStats.numRescue.value = MetaGameProgress.instance.metaStats.numRescue.value+1;
	}

	public override Hero resurrectPlayer(ModelPlayer modelPlayer)
	{
		Hero hero = base.resurrectPlayer(modelPlayer);

		// Rumble, x placement and the death callback also apply when base returns an already
		// existing hero.
		hero.metaPlayer.RumbleController(0.5f, 0.8f);
		hero.px = CameraFlash.mainCamera.boundsFOV.left + 200;
		hero.heroCollisionWithEnemy.callbackOnDead = new Callback<Hero>(heroDead, hero);
		return hero;
	}

	public virtual void heroDead(Hero h)
	{
		// Destroying first lets rewindIfAllHeroesDead count this hero as gone. The death is
		// counted whether or not a ghost is made.
		h.destroy();

		if (!rewindIfAllHeroesDead())
		{
			createGhost(h);
		}

		MetaGameProgress.instance.metaStats.numPlayerDeath.value = MetaGameProgress.instance.metaStats.numPlayerDeath.value + 1;
	}

	protected virtual Boolean rewindIfAllHeroesDead()
	{
		// A rewind replaces the ghost: returning true tells heroDead to skip createGhost.
		if (getNumNotDestroyed() <= 0)
		{
			actorNormalGame.logicRewindMusic.rewindMusic();

			MetaGameProgress.instance.metaStats.numRewind.value = MetaGameProgress.instance.metaStats.numRewind.value + 1;
			return true;
		}

		return false;
	}

	public virtual HeroGhost createGhost(Hero h)
	{
		HeroGhost ghost = new HeroGhost(h.modelPlayer);

		ghost.px = h.px;
		ghost.py = h.py;
		// The callback carries this ghost, so onCollectGhost revives the player it was made for.
		ghost.callbackOnCollect = new Callback<HeroGhost>(onCollectGhost, ghost);

		ghost.refresh();

		return ghost;
	}

	public void disconnectAllToDemoMode()
	{
		// Nothing is disconnected after game over or when every hero is dead.
		if (actorNormalGame.logicEndLevel.isGameOver)
		{
			return;
		}

		if (actorNormalGame.logicPlayers.isAllHeroDead())
		{
			return;
		}

		PlayerManager.instance.disconnectAll();
	}

	public Hero getPlayer(ModelPlayer m)
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}


			// Returns the first live hero for that player, or null if none matches.
			if (hero.modelPlayer.isEquals(m))
			{
				return hero;
			}
		}


		return null;
	}

	public void setCooldownAfterRespawn(int timeInFrame)
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}


			hero.heroCooldown.timerInvincibilityFromRespawn.waitMax = timeInFrame;
		}
	}

	public void enableDash(bool b)
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}


			hero.dashComponent.enabled = b;
		}
	}


	public void forcePushLeft(bool b)
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}
			
			hero.heroPushedBack.forcePushLeft = b;
		}
	}

	public void enableControl(bool b)
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}
			
			hero.controlComponent.enabled = b;
		}
	}

	public void destroyAllPlayers()
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}
			
			hero.destroy();
		}
	}

	public void setFullPower()
	{
		// Max life 9999 and a full heal come before the ending state and the weapon.
		setLivesMaxAndHeal(9999);

		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;

		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}
			
			hero.setFullPowerForEnding();

			LogicFullPowerWeapon logicFpWpn = hero.addComponent(new LogicFullPowerWeapon(hero)) as LogicFullPowerWeapon;
			// Added disabled; startAtk(true) turns the auto-fire on.
			logicFpWpn.enabled = false;
		}
	}

	public void startAtk(Boolean b)
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;

		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}

			LogicFullPowerWeapon logicFpWpn = hero.getComponent(typeof(LogicFullPowerWeapon)) as LogicFullPowerWeapon;
			if (logicFpWpn == null)
			{
				// Heroes without the full-power weapon are skipped.
				continue;
			}

			logicFpWpn.enabled = b;
		}
	}

	public void lazerAtk()
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;

		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}

			LogicFullPowerWeapon logicFpWpn = hero.getComponent(typeof(LogicFullPowerWeapon)) as LogicFullPowerWeapon;
			if (logicFpWpn == null)
			{
				continue;
			}

			// The weapon's lazerAtk still checks its own enabled flag, while the particle effect
			// below plays regardless.
			logicFpWpn.lazerAtk();

			HeroParticuleComponentFullPower comp = hero.particuleComponent as HeroParticuleComponentFullPower;
			if (comp == null)
			{
				continue;
			}

			comp.lazerAtk();
		}
	}

	public void placeForLastBoss()
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}

			Point p = getLastBossPosition(hero.modelPlayer);

			hero.px = p.x;
			// Starts 154 below the target in y and eases to it over 180 steps.
			hero.py = p.y+154;
			hero.refresh();

			EffectGotoEaseOut fx = EffectGotoEaseOut.addToActor(hero, p.x, p.y);
			fx.ease.x = 0.01f;
			fx.ease.y = 0.01f;
			fx.duration = 180;

			hero.start();
			// Control and facing stay locked until giveControlBack runs after the ease duration.
			hero.controlComponent.enabled = false;
			hero.heroRenderer.canUpdateDirection = false;
			hero.heroRenderer.Show(true);

			CallbackWaitEffect.addWaitCallbackToActor(hero, new Callback<Hero>(giveControlBack,hero), fx.duration );

			hero.addComponent(new EffectRotateFadeOut() );
		}
	}

	internal void refreshPlayersLives()
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}


			hero.refreshLivesAndHeal(actorNormalGame);
		}
	}

	internal void refreshPlayersLivesFromAssist()
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}


			hero.refreshLivesAndHealGap(actorNormalGame);
		}
	}

	void giveControlBack(Hero h)
	{
		// Undoes the locks set in placeForLastBoss.
		h.controlComponent.enabled = true;
		h.heroRenderer.canUpdateDirection = true;
	}

	Point getLastBossPosition(ModelPlayer m)
	{
		// Fixed offsets per player: P1 (0, 0), P2 (-95, 121), P3 (116, 198), P4 (-203, 255). Any
		// other player keeps the fresh Point's values.
		Point p = new Point();

		if (m.isEquals(ModelPlayerEnum.PLAYER_1))
		{
			p.x = 0;
		}

		if (m.isEquals(ModelPlayerEnum.PLAYER_2))
		{
			p.x = -95;
		}

		if (m.isEquals(ModelPlayerEnum.PLAYER_3))
		{
			p.x = 116;
		}

		if (m.isEquals(ModelPlayerEnum.PLAYER_4))
		{
			p.x = -203;
		}

		if (m.isEquals(ModelPlayerEnum.PLAYER_1))
		{
			p.y = 0;
		}

		if (m.isEquals(ModelPlayerEnum.PLAYER_2))
		{
			p.y = 121;
		}

		if (m.isEquals(ModelPlayerEnum.PLAYER_3))
		{
			p.y = 198;
		}

		if (m.isEquals(ModelPlayerEnum.PLAYER_4))
		{
			p.y = 255;
		}

		return p;
	}
}
