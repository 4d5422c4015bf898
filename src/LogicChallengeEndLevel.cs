/*
 * Ends a challenge level once. onCompleteLastCheckpoint freezes play, settles ribbons, advances
 * the run through ProgressChallenge and spawns an end triangle. Collecting the triangle plays the
 * construction effect and a completion sound timed to land with the following callback.
 * onSongEnded then unloads the song and shows results, whose callback AfterResult picks a vote,
 * the boss warning or a new run. isGameOver, cleared by reset from the start logic's initLevel,
 * keeps this from running twice per level.
 */
using UnityEngine;
using Assets.src.com.jsb.effect;

/// <summary>
/// Challenge logic for End Level. On complete,
/// It displays the triangle collectible with the construction animation.
/// Then the result scene appear
/// </summary>
public class LogicChallengeEndLevel : LogicEndLevel
{
	public ActorChallengeLevelLogic actorChallengeLogic;
	Hero heroTriangleCollect;
	Actor fxConstruction;
	UIBase m_EndResultsUI;

	public LogicChallengeEndLevel(ActorChallengeLevelLogic pActorChallengeLogic) : base(pActorChallengeLogic)
	{
		actorChallengeLogic = pActorChallengeLogic;
	}

	public override void destroy()
	{
		base.destroy();
		if (m_EndResultsUI != null)
		{
			m_EndResultsUI.destroy();
			m_EndResultsUI = null;
		}
	}

	public void reset()
	{
		isGameOver = false;
	}

	public override void onCompleteLastCheckpoint()
	{
		// Repeated completions of the last checkpoint are ignored until reset.
		if (isGameOver) return;
		isGameOver = true;

		JukeBox.fadeAllMusicToDestroy(120);
		// Player results are written into the pending level before ProgressChallenge advances the
		// run.
		actorChallengeLogic.metaBeatChallengeResult.getPendingLvl().setModelAccordingToPlayerManager(actorChallengeLogic.metaBeatChallengeResult);
		actorChallengeLogic.logicPlayers.resurrectAllFromCheckPoint();
		actorChallengeLogic.logicPlayers.stopInvincibleAll();
		actorChallengeLogic.logicEnemyCreator.enabled = false;
		actorChallengeLogic.logicPlayers.makeAllPlayersInvincible(true);
		actorChallengeLogic.ui.viewProgress.show(false);
		// Ribbons are checked while their callbacks are still active; then the callbacks are
		// turned off and packets are sent, which does nothing in the base actor.
		actorChallengeLogic.ribbonManager.CheckUnlockedRibbons();
		actorChallengeLogic.ribbonManager.DisableCallbacks();
		actorChallengeLogic.SendRibbonPackets();
		// Progression advances here, so onSongEnded and AfterResult already count this song.
		actorChallengeLogic.ProgressChallenge(actorChallengeLogic.metaSong);

		StartEndLevelSequence();
	}

	/// <summary>
	/// Virtual step; by default it spawns the collectible triangle.
	/// </summary>
	protected virtual void StartEndLevelSequence()
	{
		 createTriangle();
	}

	public void createEndNoTriangle()
	{
		// Variant without a triangle: the effect appears at screen point 640,360 for player 1. The
		// sound starts at 2000 and onSongEnded fires after 4100 - 2000 = 2100, when playback
		// reaches 4100.
		fxConstruction = FxConstructionWallAnim.createWallFxEndChallenge(ModelPlayerEnum.PLAYER_1, 640f, 360f, 0xFFFFFF);

		float TIME_CHANGE_FIXED = 4100f;
		float TIME_OF_APPEARS_FIXED = 2000f;
		float fixedMsec = TIME_CHANGE_FIXED - TIME_OF_APPEARS_FIXED;

		JukeboxSfxComponent jukebox = JukeBox.playSound(ModelSoundEnum.SFX_HEX_LEVEL_COMPLETE_CHALLENGE);
		jukebox.sfxView.volume = 0;
		jukebox.sfxView.refresh();
		jukebox.fadeTo(1, 120);
		jukebox.sfxView.startTime = TIME_OF_APPEARS_FIXED;
		jukebox.sfxView.stop();
		jukebox.sfxView.play();

		CallbackTimerEffect.addWaitCallFctToActor(actor, onSongEnded, fixedMsec, false);
	}

	public void createTriangle()
	{
		triangle = new TriangleToCollect();
		triangle.setForEndLevel();
		triangle.callbackOnCollect = new Callback(onCollectTriangleChallenge);
	}

	private void onCollectTriangleChallenge()
	{
		// The colliding object is taken as the collecting Hero; the pause menu stays disabled
		// until onEndTriangleChallenge.
		onCollectTriangleChallenge(triangle.circleColComponent.hasCollidedWith as Hero);
		actorChallengeLogic.logicUIPause.enabled = false;
	}

	protected void onCollectTriangleChallenge(Hero pHero)
	{
		float heroX = pHero.renderComponent.getXRelativeToScreen();
		float heroY = pHero.renderComponent.getYRelativeToScreen();
		fxConstruction = FxConstructionWallAnim.createWallFxEndChallenge(pHero.modelPlayer, heroX, heroY, 0xFFFFFF);
		heroTriangleCollect = pHero;
		// The hero stays frozen until onEndTriangleChallenge restores control.
		heroTriangleCollect.controlComponent.enabled = false;
		heroTriangleCollect.physicComponent.stopMovement();

		float TIME_CHANGE_FIXED = 4100f;
		// 119 frames at 60 fps is about 1983.3 ms. The sound starts at 4100 - 1983.3 = 2116.7, so
		// playback is at 4100 when the timer fires after 1983.3 ms.
		float TIME_OF_APPEARS_FIXED = (1000f / 60f) * 119;
		float fixedMsec = TIME_OF_APPEARS_FIXED;

		JukeboxSfxComponent jukebox = JukeBox.playSound(ModelSoundEnum.SFX_HEX_LEVEL_COMPLETE_CHALLENGE);
		// Volume starts at 0 and fades to 1 over 120; stop then play restarts playback from the
		// new startTime.
		jukebox.sfxView.volume = 0;
		jukebox.sfxView.refresh();
		jukebox.fadeTo(1, 120);
		jukebox.sfxView.startTime = TIME_CHANGE_FIXED - fixedMsec;
		jukebox.sfxView.stop();
		jukebox.sfxView.play();

		Actor fx = new Actor();
		UIBase.manager.add(fx);
		fx.renderComponent = RenderComponent.addToActor(fx, CameraFlashContainers.instance.backFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_TUTORIAL_TRIANGLE_COLLECTED_ANIM);
		fx.px = pHero.px;
		fx.py = pHero.py;
		fx.renderComponent.animView.fps = 60;
		// The collected-triangle animation destroys its own actor when it ends.
		fx.renderComponent.animView.addEndCallback(new Callback(fx.destroy));
		fx.refresh();

		// fx is passed to the callback so that its frame rate can be lowered after the wait.
		CallbackTimerEffect.addWaitCallbackToActor(actor, new Callback<Actor>(onEndTriangleChallenge, fx), fixedMsec, true);
	}

	private void onEndTriangleChallenge(Actor fx)
	{
		onSongEnded(); 

		// Pause is not restored in online multiplayer; control goes back to the hero that
		// collected the triangle.
		if (!actorChallengeLogic.isMultiplayerOnline()) {
			actorChallengeLogic.logicUIPause.enabled = true;
		}
		heroTriangleCollect.controlComponent.enabled = true;
		fx.renderComponent.animView.fps = 30;
	}

	private void onSongEnded()
	{
		FadeGUI.getInstance().FadeToNothing(1);
		// Song assets, the music link and enemies are cleared before results, so initLevel for the
		// next song starts without them.
		LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(actorChallengeLogic.metaSong.modelSong);
		actorChallengeLogic.metaSong.modelSong = null;
		actorChallengeLogic.metaSong.UnloadSongFla();
		actorChallengeLogic.logicEnemyCreator.sfxView = null;
		actorChallengeLogic.logicEnemyCreator.destroyAllEnemies(false);
		actorChallengeLogic.ResetCameraAndHeroes();
		
		actorChallengeLogic.ui.viewProgress.show(false);

		// Promo builds return to the title screen after more than three completed songs instead of
		// showing results.
		if(VersionInfo.isPromoVersionType() && actorChallengeLogic.GetChallengeProgression() > 3)
        {
			actorChallengeLogic.LeaveToTitleScreen();
        } else
        {
			actorChallengeLogic.ribbonManager.CheckGroupRibbons();
			actorChallengeLogic.metaBeatChallengeResult.applyXpToProgress();
			// XP is applied before the results UI is built from the same tracker; the UI restarts
			// the challenge music loop after its delay and calls AfterResult through
			// afterResultCallback.
			UI_ChallengeResultBase results = UI_ChallengeResultBase.createResult(actorChallengeLogic.metaBeatChallengeResult);
			results.afterResultCallback = new Callback(AfterResult);
			results.setChallengeLoopMusicToStartAfterDelay(actorChallengeLogic.logicChallengeMusicLoop);
			m_EndResultsUI = (UIBase)results;

			// The construction effect breaks after a wait of 13.
			CallbackWaitEffect.addWaitCallFctToActor(actor, animConstructionBreak, 13f);
			CheckLevelsAchievements();
		}
	}

	private void animConstructionBreak()
	{
		// Does nothing when no construction effect exists or it lacks the explode component.
		if (fxConstruction == null) return;
		LogicConstructionExplodeChallenge logicModel = fxConstruction.getComponent<LogicConstructionExplodeChallenge>();
		if (logicModel != null)
		{
			logicModel.playGravOut();
		}
	}

	private void AfterResult()
	{
		m_EndResultsUI = null;
		// Progression counts completed songs, the boss included. With NUMBER_LEVEL_BEFORE_BOSS 2:
		// after song one (1) a vote starts; after song two (2) the boss warning leads to
		// DelayedStart and the boss; after the boss (3 > 2) a new run begins, or PROMO_4 plays in
		// promo builds.
		if (actorChallengeLogic.GetChallengeProgression() > ActorChallengeLevelLogic.NUMBER_LEVEL_BEFORE_BOSS)
		{
			if (VersionInfo.isPromoVersionType())
			{
				actorChallengeLogic.logicChallengeStartLevel.startSong(ModelStoryCheckpointEnum.PROMO_4);
			} else
			{
				actorChallengeLogic.StartNewChallengeRun();
			}
		} else if (isNextABossBattle())
		{
			new UI_ChallengeBossWarning(actorChallengeLogic, new Callback(actorChallengeLogic.logicChallengeStartLevel.DelayedStart));
		} else
		{
			actorChallengeLogic.logicChallengeStartLevel.startVote();
		}
	}

	private bool isNextABossBattle()
	{
		if (actorChallengeLogic.GetChallengeProgression() >= ActorChallengeLevelLogic.NUMBER_LEVEL_BEFORE_BOSS) {
			return true;
		}

		return false;
	}
}
