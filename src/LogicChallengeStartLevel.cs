/*
 * Drives the challenge between levels. start spawns heroes, hooks a camera reset onto music rewind
 * and, in arcade mode, calls InitializeRun. From there control passes through the start UI or the
 * boss warning to DelayedStart, which after a wait of 500 opens a vote or loads the boss. Songs
 * load asynchronously, and OnSongLoaded or OnBossLevelLoaded runs initLevel and then the intro.
 * The pending load is kept so that destroy can cancel it.
 */
using UnityEngine;
using Assets.Plugins.Eldemex;
using Assets.src.com.jsb.effect;

/// <summary>
/// Challenge logic for startLevel.
/// </summary>
public class LogicChallengeStartLevel : LogicStartLevel
{
	public ActorChallengeLevelLogic actorChallengeLogic;
	UI_InGameCredits uiCredits;
	ModelStoryCheckpoint m_songToPlay;
	protected UI_ChallengeStart m_ChallengeStartUI;
	private LoadAllAssetsOfModelSongSimul m_levelLoading;

	public LogicChallengeStartLevel(ActorChallengeLevelLogic pActorChallenge) : base(pActorChallenge)
	{
		actorChallengeLogic = pActorChallenge;
	}

	public override void destroy()
	{
		base.destroy();
		if (m_levelLoading != null)
		{
			m_levelLoading.CancelLoading();
			m_levelLoading = null;
		}

		if ((uiCredits != null) && (!uiCredits.destroyed))
		{
			uiCredits.destroy();
			uiCredits = null;
		}
		if ((m_ChallengeStartUI != null) && (!m_ChallengeStartUI.destroyed))
		{
			m_ChallengeStartUI.destroy();
			m_ChallengeStartUI = null;
		}
	}

	public override void showCredits()
	{
		uiCredits = new UI_InGameCredits(actorNormalLogic.metaSong.modelSong, null);
	}

	protected virtual bool hasToBeCalvetecIntro()
	{
		return false;
	}

	public override void start()
	{
		base.start();
		
		actorNormalLogic.logicPlayers.createHeroesAccordingToPlayers(false, false);
		actorChallengeLogic.logicRewindMusic.callbackAfterRewind.addCallback(new Callback(actorChallengeLogic.ResetCameraAndHeroes));
		
		if (MetaGameProgress.instance.modelTypeOfGame.isArcadeMode())
		{
			InitializeRun();
		}
	}

	virtual public void InitializeRun(ModelStoryCheckpoint songToPlay = null)
	{
		// Branch order: a debug jump to the boss warning; a fresh run (no progress and no song
		// given) draws the pool and shows the start UI; a given song loads directly; otherwise a
		// run in progress resumes at DelayedStart.
		if (VersionInfo.DEBUG_ChallengeFastComplete)
		{
			new UI_ChallengeBossWarning(actorChallengeLogic, new Callback(DelayedStart));
		}
		else if (actorChallengeLogic.GetChallengeProgression() == 0 && songToPlay == null)
		{
			actorChallengeLogic.InitializeChallenge();
			ShowChallengeStart();
		}
		else if (songToPlay != null)
		{
			startSong(songToPlay);
		}
		else
		{
			DelayedStart();
		}
	}

	virtual public void ShowChallengeStart()
	{
		// The start UI appears after a wait of 500, and its callback is DelayedStart.
		CallbackTimerEffect.addWaitCallFctToActor(actor, showUIChallengeStart, 500f, true);
	}

	private void showUIChallengeStart()
	{
		if (VersionInfo.DEBUG_CollectTriangelChallenge)
		{
			// The debug path skips the start UI: it loads the multiplayer interface assets, then
			// plays the first pooled song.
			LogicLoadAllAssetOfModelFlaSimul logic = new LogicLoadAllAssetOfModelFlaSimul(new ModelFla[] { ModelFlaEnum.JSB_INTERFACES_MULTIPLAYER});
			logic.startLoading(new Callback(startNextSong));
		}
		else
		{
			m_ChallengeStartUI = new UI_ChallengeStart(actorChallengeLogic, new Callback(DelayedStart));
		}
	}

	virtual public void DelayedStart()
	{
		m_ChallengeStartUI = null;
		// Below NUMBER_LEVEL_BEFORE_BOSS completed songs the next level comes from a vote; at or
		// above it, the boss loads.
		if (actorChallengeLogic.GetChallengeProgression() < ActorChallengeLevelLogic.NUMBER_LEVEL_BEFORE_BOSS)
		{
			CallbackTimerEffect.addWaitCallFctToActor(actor, startVote, 500f, true);
		}
		else
		{
			CallbackTimerEffect.addWaitCallFctToActor(actor, StartBossLevel, 500f, true);
		}
	}
	public void startVote()
	{
		actorChallengeLogic.logicChallengeVote.startVote();
	}

	private void startNextSong()
	{
		// Takes the head of allChallengesSongs, which must not be empty.
		ModelStoryCheckpoint nextSong = actorChallengeLogic.allChallengesSongs[0];
		actorChallengeLogic.allChallengesSongs.RemoveAt(0);
		startSong(nextSong);
	}

	public void startSong(ModelStoryCheckpoint song)
	{
		m_songToPlay = song;
		// The loader is kept until loading completes so that destroy can cancel it.
		m_levelLoading = LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(m_songToPlay, new Callback(OnSongLoaded));
	}

	void OnSongLoaded()
	{
		m_levelLoading = null;
		initLevel(m_songToPlay);
		playLevelIntro();
		// m_songToPlay is cleared only after initLevel and the intro have used it.
		m_songToPlay = null;
	}

	virtual protected void StartBossLevel()
	{
		m_levelLoading = LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(actorChallengeLogic.challengeBossSong, new Callback(OnBossLevelLoaded));
	}
	void OnBossLevelLoaded()
	{
		m_levelLoading = null;
		initLevel(actorChallengeLogic.challengeBossSong);
		playLevelIntro();
	}

	public override void startLevel()
	{
		base.startLevel();
		// The between-level challenge loop stops once the level actually starts, and ribbons are
		// then set up for it.
		actorChallengeLogic.logicChallengeMusicLoop.stopInstant();
		actorChallengeLogic.ActivateRibbons();
	}

	public override void initLevel(ModelStoryCheckpoint modelSong)
	{
		// A NULL checkpoint is ignored.
		if (modelSong.isNull) return;

		actorChallengeLogic.metaSong = modelSong.metaSong;		
		// CreateGameResult also draws this song's ribbon; the music loads before the enemy creator
		// is bound to its sfx view.
		actorChallengeLogic.CreateGameResult(modelSong);
		actorChallengeLogic.music = JukeBox.loadDynamicMusic(modelSong.audioClip);	
		actorChallengeLogic.CreateSpawnCreator();
		actorChallengeLogic.logicEnemyCreator.sfxView = actorChallengeLogic.music.sfxViewDynamic;
		actorChallengeLogic.logicEnemyCreator.putMusicTo(0);
		actorChallengeLogic.logicEnemyCreator.stop();
		// Undoes the invincibility set at the previous level's end, and reset clears the end
		// logic's once-only guard.
		actorChallengeLogic.logicPlayers.makeAllPlayersInvincible(false);
		actorChallengeLogic.logicChallengeEndLevel.reset();
		actorChallengeLogic.logicCheckPoint.reset();
		actorChallengeLogic.ResetCameraAndHeroes();
	}
}
