/*
 * Ends a normal level. onCompleteLastCheckpoint stops new players joining, marks game over,
 * unlocks story achievements, fades the music, clears enemies, revives and protects all players,
 * and spawns a collectible triangle. Collecting the triangle freezes the hero and plays the
 * completion sound and triangle effect. After a timer, onEndTriangle builds the wall effect,
 * clears the stage and players, and records the winner; 1500 later, toMap leaves gameplay.
 * getOutOfGamePlay completes the result with the winner, tears down the scene, and opens a map or
 * the demo end screen.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelix.jalvelixEngine;

public class LogicEndLevel : ActorComponent {
	private ActorNormalLevelLogic actorNormalLevel;
	public bool isGameOver;
    /// <summary>
    /// The winner passed to quickComplete. It stays PLAYER_1 when DebugFinish skips the triangle
    /// sequence.
    /// </summary>
    private ModelPlayer modelPlayerWinner = ModelPlayerEnum.PLAYER_1;

    protected TriangleToCollect triangle;

	public LogicEndLevel(ActorNormalLevelLogic pActorNormalLevel) {
		actorNormalLevel = pActorNormalLevel;
		isGameOver = false;
	}

	public virtual void onCompleteLastCheckpoint() {
		if (actorNormalLevel.logicCheckForNewPlayers != null) {
			actorNormalLevel.logicCheckForNewPlayers.enabled = false;
		}
		isGameOver = true;

		CheckStoryModeAchievements();
		JukeBox.fadeAllMusicToDestroy(240);

		actorNormalLevel.logicEnemyCreator.destroyAllEnemies(false);
		actorNormalLevel.logicPlayers.resurrectAllPlayers();
		actorNormalLevel.logicPlayers.stopInvincibleAll();
		actorNormalLevel.logicPlayers.makeAllPlayersInvincible(true);

		triangle = new TriangleToCollect();
		triangle.setForEndLevel();
		triangle.callbackOnCollect = new Callback(onCollectTriangle1);
		actorNormalLevel.ui.startProgressOutro();
	}

	private void CheckStoryModeAchievements() {
		if (!MetaGameProgress.instance.modelTypeOfGame.isStoryMode()) {
			return;
		}

		ModelStoryCheckpoint m = MetaGameProgress.instance.metaStoryProgress.metaCurrentLevel.modelSong;

        // Only these five story checkpoints unlock an achievement; any other checkpoint unlocks
        // none.
        if (m == ModelStoryCheckpointEnum.TUTO_BOSS) {
            AchievementManager.UnlockAchievement(ModelAchievementEnum.ACH_STORY_0);
        } else if (m == ModelStoryCheckpointEnum.VOLCAN_ENTRY_BARRACUDA) {
            AchievementManager.UnlockAchievement(ModelAchievementEnum.ACH_STORY_2);
        } else if (m == ModelStoryCheckpointEnum.VOLCAN_PART2_2) {
            AchievementManager.UnlockAchievement(ModelAchievementEnum.ACH_STORY_3);
        } else if (m == ModelStoryCheckpointEnum.INDUSTRY_PART3_2) {
            AchievementManager.UnlockAchievement(ModelAchievementEnum.ACH_STORY_4);
        } else if (m == ModelStoryCheckpointEnum.TOWER_BOSS_1) {
            AchievementManager.UnlockAchievement(ModelAchievementEnum.ACH_STORY_5);
        }
    }

    /// <summary>
    /// Skips the enemy, player and triangle steps and goes straight to toMap after starting a 120
    /// music fade.
    /// </summary>
    public void DebugFinish() {
		if (actorNormalLevel.logicCheckForNewPlayers != null) {
			actorNormalLevel.logicCheckForNewPlayers.enabled = false;
		}
		isGameOver = true;

		JukeBox.fadeAllMusicToDestroy(60 * 2);
		actorNormalLevel.ui.startProgressOutro();
		toMap();
	}

	protected void CheckLevelsAchievements() {
		for (int i = 0; i < ModelRequirementLevelEnum.ALL.length; i++) {
			ModelRequirement m = ModelRequirementLevelEnum.ALL[i];
			// A requirement with no linked achievement is skipped even when satisfied; the level
			// list and the party list are handled the same way.
			if (!m.linkedAchievement.isNull && m.isSatisfied()) {
				AchievementManager.UnlockAchievement(m.linkedAchievement);
			}
		}

		for (int i = 0; i < ModelRequirementPartyEnum.ALL.length; i++) {
			ModelRequirement m = ModelRequirementPartyEnum.ALL[i];
			if (!m.linkedAchievement.isNull && m.isSatisfied()) {
				AchievementManager.UnlockAchievement(m.linkedAchievement);
			}
		}
	}

	private void onMusicFaded() {
	}

	private void onCollectTriangle1() {
		onCollectTriangle1(triangle.circleColComponent.hasCollidedWith as Hero);
	}

	/// <summary>
	/// Kept so onEndTriangle, whose timer callback carries only the effect, knows which hero
	/// collected the triangle.
	/// </summary>
	Hero _hero;
	protected void onCollectTriangle1(Hero pHero) {
		_hero = pHero;
		_hero.controlComponent.enabled = false;
		_hero.physicComponent.stopMovement();

        JukeboxSfxComponent a = JukeBox.playSound(ModelSoundEnum.SFX_HEX_LEVEL_COMPLETE_TUTO);
        int tLateTime = 2000;
        float nbFramesBeforeEnd = 4.10f * 1000;

        a.sfxView.volume = 0;
        a.sfxView.refresh();
        // The sound starts muted and fades in over twice FADE_IN_FRAMES.
        a.fadeTo(1, JukeBox.FADE_IN_FRAMES * 2);
        // startTime = 4100 - 2000 = 2100, which leaves 2000 up to the 4100 mark, the same
        // tLateTime span as the wait below.
        a.sfxView.startTime = (nbFramesBeforeEnd - tLateTime);
        a.sfxView.stop();
        a.sfxView.play();

        GameEffect u = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_TUTORIAL_TRIANGLE_COLLECTED_ANIM, _hero.px, _hero.py);
        float f = 2000;
        // 2000 / tLateTime * 60 = 60 fps at present; a larger tLateTime slows the animation in
        // proportion.
        u.renderComponent.animView.fps = f/tLateTime * 60;
        Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallbackToActor(actor, new Callback<GameEffect>( onEndTriangle, u), tLateTime);
    }

	private void onEndTriangle(GameEffect fx) {
		Hero h = _hero;
		Actor fxWall;
        if (VersionInfo.isVersionType(VersionInfo.VersionType.PROMO)) {
            // Promo builds use PLAYER_1's model for the wall instead of the collecting hero's.
            fxWall = FxConstructionWallAnim.createWallFx(ModelPlayerEnum.PLAYER_1, h.px, h.py, actorNormalLevel.fxBackground.modelBackGround.stageColor);
        } else {
            fxWall = FxConstructionWallAnim.createWallFx(h.modelPlayer, h.px, h.py, actorNormalLevel.fxBackground.modelBackGround.stageColor);
        }

		// The wall is anchored at the top-left of the camera's field of view.
		fxWall.px = CameraFlash.mainCamera.boundsFOV.left;
		fxWall.py = CameraFlash.mainCamera.boundsFOV.top;
		LogicConstructionExplode ex = fxWall.getComponent(typeof(LogicConstructionExplode)) as LogicConstructionExplode;

		if (ex != null) {
			ex.setForEndLevel();
		}

		fx.renderComponent.animView.fps = 30;
		actorNormalLevel.fxBackground.setBackground(ModelBackGroundEnum.WHITE);
		actorNormalLevel.fxBackground.hide();
		actorNormalLevel.logicPlayers.destroyAllPlayers();
		// Read after destroyAllPlayers; h still holds the collecting hero's reference.
		modelPlayerWinner = h.modelPlayer;
        Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallFctToActor(actorNormalLevel, toMap, 1500);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_LEVEL_TRANSITION_OUT);
    }

	public virtual void toMap() {
		getOutOfGamePlay();
	}

	public void getOutOfGamePlay() {
		// Runs before the map choice, so the isCompleted() checks below are evaluated after
		// triggerComplete.
		quickComplete(modelPlayerWinner);
		ModelMap map = actorNormalLevel.metaGameResult.metaLevelProgress.modelSong.map;

		// Each check compares the last entered story song, and a later match overrides an earlier
		// one.
		if (MetaGameProgress.instance.metaStoryProgress.lastEnteredSong.id == ModelStoryCheckpointEnum.VOLCAN_PART2_2.id
			&& MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_2).isCompleted()) {
			map = ModelMapEnum.MAP_VOLCAN_EXIT;
		}
		if (MetaGameProgress.instance.metaStoryProgress.lastEnteredSong.id == ModelStoryCheckpointEnum.TOWER_BOSS_1.id
			&& MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.TOWER_BOSS_1).isCompleted()) {
			map = ModelMapEnum.MAP_INDUSTRY_PART5;
		}
		if (MetaGameProgress.instance.metaStoryProgress.lastEnteredSong.id == ModelStoryCheckpointEnum.TUTO_BOSS.id && VersionInfo.isPromoVersionType() && MetaGameProgress.instance.modelTypeOfGame.isStoryMode()) {
			map = ModelMapEnum.MAP_PARADISE;
		}
		if (MetaGameProgress.instance.metaStoryProgress.lastEnteredSong.id == ModelStoryCheckpointEnum.PARADISE_BOSS.id) {
			map = ModelMapEnum.MAP_VOLCAN_ENTRY;
		}

		if (MetaGameProgress.instance.metaStoryProgress.lastEnteredSong.id == ModelStoryCheckpointEnum.PARADISE_ENTRY_BOSS.id) {
			map = ModelMapEnum.MAP_PARADISE;
		}

        // The demo build on this soundtrack shows the demo end screen instead of any map.
        if (VersionInfo.isVersionType(VersionInfo.VersionType.DEMO) && MetaGameProgress.instance.metaStoryProgress.metaCurrentLevel.modelSong.modelSoundTrack.id == ModelSoundTrackEnum.LONG_LIVE_THE_NEW_FRESH.id) {
            new UI_EndDemo();
        } else {
            new UI_Map(map);
        }
    }

	public void quickComplete(ModelPlayer modelPlayer) {
		JukeBox.destroyAllMusic();
		LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(actorNormalLevel.metaSong.modelSong);
		actorNormalLevel.metaGameResult.triggerComplete(modelPlayer);
		MainGame.instance.gameSceneManager.destroyScene();
	}

	/// <summary>
	/// Spawns a checkpoint flagged forceLastCheckPoint, which LogicCheckPointCheck treats as the
	/// last one whatever its spawn data says.
	/// </summary>
	internal void bringLastCheckPoint(Spawn fromActor) {
        CheckPoint c = new CheckPoint();
        c.forceLastCheckPoint = true;
        c.syncWithMusic(ModelSpawnEnum.CHECKPOINT, fromActor);

    }
}
