/*
 * Shared hero management for a level: it resurrects players from ghosts or from scratch, places
 * heroes, and applies one setting to every live hero in the scene's hero manager. Most bulk
 * methods walk heroManager.actorList and skip entries that are null, destroyed or not a Hero.
 * Subclasses change behaviour through the virtual hooks isPartyMode, isPlayerResurectable,
 * resurrectPlayer and placeHeroToOriginalPosition. Here party mode is off and every player is
 * resurrectable.
 */
using System;
using UnityEngine;

public class LogicPlayers : ActorComponent
{
	public ActorNormalLevelLogic actorNormalGame;

	public LogicPlayers(ActorNormalLevelLogic pActorNormalGame)
	{
		this.actorNormalGame = pActorNormalGame;
	}

	public virtual void resurrectAllFromCheckPoint()
	{
		resurrectAllPlayers();
	}

	public void resurrectAllPlayers()
	{
		// Each ghost revives its player at the ghost's spot and is then destroyed. The final call
		// creates heroes for active players that still have none.
		ActorObjectManager itemManager = MainGame.instance.gameSceneManager.gameScene.itemManager;
		for (int i = 0; i < itemManager.actorList.length; i++)
		{
			HeroGhost ghost = itemManager.actorList[i] as HeroGhost;

			if (ghost == null)
			{
				continue;
			}

			onCollectGhostFromResurrectAll(ghost);

			ghost.destroy();
		}

		createHeroesAccordingToPlayers(false, false);
	}

	public void makeAllPlayersInvincible(bool isInvincible)
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed || !hero.metaPlayer.modelPlayerType.isLocal())
			{
				continue;
			}


			// Heals to max whether invincibility is being turned on or off.
			hero.lifeComponent.healToMax();
			// Invincibility is done by turning off enemy collision, so true means no enemy hits.
			hero.circleColComponentEnemy.enabled = !isInvincible;
		}


	}

	public void ApplyPositionOffsetToHeroes( float offsetX, float offsetY )
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for ( int i = 0; i < heroManager.actorList.length; i++ )
		{
			Hero hero = heroManager.actorList[ i ] as Hero;
			if ( hero == null || hero.destroyed )
			{
				continue;
			}

			hero.px += offsetX;
			hero.py += offsetY;
		}
	}

	protected virtual void onCollectGhostFromResurrectAll(HeroGhost ghost)
	{
		// Unlike LogicPlayersNormalLevel.onCollectGhost, this path plays no sound and keeps no
		// rescue count.
		Hero hero = resurrectPlayer(ghost.modelPlayer);

		int life = 1;
		if (isPartyMode())
		{
			// Life is 1 unless a subclass enables party mode, where boss battles use the boss
			// difficulty value.
			life = actorNormalGame.metaSong.modelSong.isBossBattle() ?
				Hero.HERO_BOSS_NORMAL_DIFFICULTY_LIFE :
				Hero.HERO_NORMAL_DIFFICULTY_LIFE;
		}

		hero.Resurect(life);

		hero.px = ghost.px;
		hero.py = ghost.py;
		hero.renderComponent.refresh();

		EffectShake.addToActor(hero, 30, 30);
	}

	public virtual Hero resurrectPlayer(ModelPlayer modelPlayer)
	{

		// An existing hero is returned as is, without being moved.
		Hero hero = Hero.getHeroFromModelPlayer(modelPlayer);
		if (hero != null)
		{
			return hero;
		}

		hero = new Hero(modelPlayer, actorNormalGame);
		
		placeHeroToOriginalPosition(hero);

		return hero;
	}

	protected virtual bool isPlayerResurectable(ModelPlayer modelPlayer)
	{
		return true;
	}

	public virtual void createHeroesAccordingToPlayers(bool invincibleFromRespawn, bool playRespawnAnim = false)
	{
		VectorFlash<MetaPlayer> metaPlayers = PlayerManager.instance.metaPlayers;

		for (int i = 0; i < metaPlayers.length; i++)
		{
			MetaPlayer mPlayer = metaPlayers[i];

			if (!mPlayer.isActive())
			{
				continue;
			}

			if (!isPlayerResurectable(mPlayer.modelPlayer))
			{
				continue;
			}

			Hero hero = Hero.getHeroFromModelPlayer(mPlayer.modelPlayer);
			// Only newly created heroes play the respawn animation, and only after start.
			if (hero == null)
			{
				hero = resurrectPlayer(mPlayer.modelPlayer);

				if (playRespawnAnim)
				{
					hero.start();
					hero.heroRenderer.respawnAnim();
				}
			}

			// Invincibility applies to existing and new heroes alike.
			if (hero != null && invincibleFromRespawn)
			{
				hero.heroCooldown.setInvincibleFromRespawn();
			}
		}
	}

	public int getNumNotDestroyed()
	{
		return MainGame.instance.gameSceneManager.gameScene.heroManager.getNumNotDestroyed();
	}

	public Boolean isAllHeroDead()
	{
		// Also true when no hero exists at all.
		return getNumNotDestroyed() <= 0;
	}

	public void playResurrectSound()
	{
		if (isPartyMode())
		{
			return;
		}

		JukeBox.playSound(ModelSoundEnum.ID_SFX_POWERUP_2);
		JukeBox.playSound(ModelSoundEnum.ID_SFX_POWERUP_2);
	}


	public void placeAllHeroToOriginalPosition()
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}


			placeHeroToOriginalPosition(hero);
		}
	}

	public virtual void placeHeroToOriginalPosition(Hero h)
	{
		int numPlayers = PlayerManager.instance.getNumActivePlayers();

		h.px = CameraFlash.mainCamera.boundsFOV.left + 200;

		if (numPlayers > 1)
		{
			float margin = 100;
			// distPerc is the whole spread at 100 per gap, and offsetPerc is always 100. With 3
			// players, heroes whose shape frames are 1, 2 and 3 land at camera y -100, 0 and +100.
			float distPerc = (numPlayers - 1) * margin;
			float offsetPerc = distPerc / (numPlayers - 1);

			h.py = CameraFlash.mainCamera.py + offsetPerc * (h.metaPlayer.metaPlayerInfo.GetShape().frame - 1) - distPerc * 0.5f;
		}
		else
		{
			h.py = CameraFlash.mainCamera.py;
		}
	}

	public void stopInvincibleAll()
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}


			hero.heroCooldown.stopInvincibleTimer();
		}

	}

	public void setColisionEnabled(bool isEnabled)
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}


			hero.circleColComponentEnemy.enabled = isEnabled;
			// The hero cooldown is switched together with the collision.
			hero.heroCooldown.enabled = isEnabled;
		}
	}

	public void setLives(int hp)
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}


			// Writes hp directly and leaves maxHp unchanged.
			hero.lifeComponent.hp = hp;
		}
	}

	public void setLivesMaxAndHeal(int maxHp)
	{
		ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
		for (int i = 0; i < heroManager.actorList.length; i++)
		{
			Hero hero = heroManager.actorList[i] as Hero;
			if (hero == null || hero.destroyed)
			{
				continue;
			}


			hero.lifeComponent.maxHp = maxHp;
			// Max is set before healing so the heal fills to the new max.
			hero.lifeComponent.healToMax();
		}
	}

	protected virtual Boolean isPartyMode()
	{
		return false;
	}
}
