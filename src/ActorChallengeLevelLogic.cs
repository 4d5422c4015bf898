/*
 * Runs a local challenge: a run is two non-boss songs reached through the vote, then a boss song,
 * then a fresh run. start resets run state and adds the music loop and vote components.
 * InitializeChallenge seeds the generator and draws the run's song pool and boss. After each song,
 * the end-level logic calls ProgressChallenge, which records the song and its ribbon and reseeds.
 * Every random pick goes through GetRandomIndex on one RandomGenerator, so InitializeChallenge
 * must run before ProgressChallenge or ResetChallengeSeed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Actor that manages the challenge gameplay logic. It extends <see cref="ActorNormalLevelLogic">.
/// A Challenge start with a random song, then generate a vote for another song. On completion a new vote appear with new random song.
/// Moreover, several ribbon are unlocked to upgrade the score. 
/// </summary>
public class ActorChallengeLevelLogic : ActorNormalLevelLogic
{
	/// <summary>
	/// Number of completed songs a run needs before the boss; DelayedStart and
	/// LogicChallengeEndLevel compare GetChallengeProgression against it.
	/// </summary>
	public const int NUMBER_LEVEL_BEFORE_BOSS = 2;
	public LogicChallengeStartLevel logicChallengeStartLevel;
	public LogicChallengeEndLevel logicChallengeEndLevel;
	public LogicChallengeVote logicChallengeVote;

	/// <summary>
	/// Incremented per completed song and per new run, but zeroed only in start; CreateGameResult
	/// passes it to the ribbon draw.
	/// </summary>
	public int numSongsPlayed = 0;

	/// <summary>
	/// Songs finished in the current run; its Count is the run's progression, and
	/// StartNewChallengeRun clears it.
	/// </summary>
	public List<ModelStoryCheckpoint> ChallengeSongCompleted;
	/// <summary>
	/// Ribbon held for each completed song, in the same order as ChallengeSongCompleted.
	/// </summary>
	public List<ModelRibbon> ChallengeRibbonCompleted;
	public List<ModelStoryCheckpoint> allChallengesSongs;
	public ModelStoryCheckpoint challengeBossSong;

	public ModelRibbon challengeRibbon;
	public ChallengeRibbonManager ribbonManager; 
	public LogicChallengePreviewEffect logicChallengeMusicLoop;
	public MetaBeatPointChallengeResult metaBeatChallengeResult;

	/// <summary>
	/// Boss songs not yet drawn. The pool is kept across runs and refilled only when empty, so each
	/// eligible boss is drawn once before any repeats.
	/// </summary>
	private List<ModelStoryCheckpoint> possibleBossSong = new List<ModelStoryCheckpoint>();

	/// <summary>
	/// Takes the result tracker from MetaGameProgress.instance, so that singleton must exist before
	/// this actor is built.
	/// </summary>
	public ActorChallengeLevelLogic() : base(null)
	{
		logicChallengeMusicLoop = new LogicChallengePreviewEffect(this);
		metaBeatChallengeResult = MetaGameProgress.instance.metaBeatPointResult;
	}

	override public ModelArcadeGamePlayType getTypeOfGameplay()
	{
		return ModelArcadeGamePlayTypeEnum.CHALLENGE_LOCAL;
	}

	public override void start()
	{
		base.start();
		metaBeatChallengeResult.startRunCopyLast(getTypeOfGameplay());
		addComponent(logicChallengeMusicLoop);
		logicChallengeMusicLoop.playChallengeLoopAtMid();
		// Only per-run lists and counters are reset here; possibleBossSong and the generator keep
		// their state.
		numSongsPlayed = 0;
		ChallengeSongCompleted = new List<ModelStoryCheckpoint>();
		ChallengeRibbonCompleted = new List<ModelRibbon>();
		challengeBossSong = ModelStoryCheckpointEnum.NULL;
		AddLogicVote();
		logicRewindMusic.infiniteRewind = false;
	}

	override protected void AfterGameOver()
	{
		// Flags the pending level result as game over, unloads the song's assets and nulls
		// modelSong before MainGame restarts the challenge.
		metaBeatChallengeResult.getPendingLvl().hasGameOvered = true;
		LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(metaSong.modelSong);
		metaSong.modelSong = null;
		MainGame.instance.StartChallenge();
	}

	internal override bool isAssistModeOn()
	{
		return false;
	}

	public int GetChallengeProgression()
	{
		return ChallengeSongCompleted.Count;
	}

	internal bool isMultiplayerOnline()
	{
		// True for ActorMultiplayerLevelLogic and any type derived from it.
		if (this is ActorMultiplayerLevelLogic)
			return true;

		return false;
	}

	RandomGenerator challengeRandomGenerator;
	protected virtual uint GetInitialChallengeSeed()
	{
		// MathFlash.random is scaled and floored to a seed in 0..99998.
		return (uint)MathFlash.floorInt(MathFlash.random() * 99999);
	}

	protected virtual uint GetChallengeSeed()
	{
		// Adds the completed-song count to a fresh random value; for example, a draw of 1234 after
		// two songs gives seed 1236.
		return (uint)(MathFlash.floorInt(MathFlash.random() * 99999) + GetChallengeProgression());
	}

	public void InitializeChallenge()
	{
		SpawnPoolManager.ClearPools();
		if (challengeRandomGenerator == null)
		{
			challengeRandomGenerator = new RandomGenerator();
		}
		challengeRandomGenerator.seed = GetInitialChallengeSeed();
		// Promo builds use a fixed boss and a fixed list of eight songs instead of the random
		// draw.
		if (VersionInfo.isVersionType(VersionInfo.VersionType.PROMO))
		{
			challengeBossSong = ModelStoryCheckpointEnum.TUTO_BOSS;
			allChallengesSongs = new List<ModelStoryCheckpoint>() { ModelStoryCheckpointEnum.TUTO_1, ModelStoryCheckpointEnum.EXTRA_10, ModelStoryCheckpointEnum.TUTO_3, ModelStoryCheckpointEnum.VOLCAN_ENTRY_4, ModelStoryCheckpointEnum.VOLCAN_PART1_1, ModelStoryCheckpointEnum.EXTRA_4, ModelStoryCheckpointEnum.EXTRA_5, ModelStoryCheckpointEnum.EXTRA_1 };
		}
		else
		{
			List<ModelStoryCheckpoint> playableSongsForChallenge = new List<ModelStoryCheckpoint>();
			// Candidates are multiplayer checkpoints that are not greyed out in practice, are
			// allowed in challenge and party, and are not boss battles; promo builds also exclude
			// the MORTAL_KOMBAT soundtrack.
			for (int i = 0; i < ModelStoryCheckpointEnum.ALL_MULTI.length; i++)
			{
				ModelStoryCheckpoint song = ModelStoryCheckpointEnum.ALL_MULTI[i];
				if(song.modelSoundTrack.isGreyedOutInPractice())
                {
					continue;
                } 
				if (!song.isAvailableInChallengeAndParty())
				{
					continue;
				}
				if (song.isBossBattle())
				{
					continue;
				}
				if (VersionInfo.isPromoVersionType() && song.modelSoundTrack.isEquals(ModelSoundTrackEnum.MORTAL_KOMBAT))
				{
					continue;
				}
				playableSongsForChallenge.Add(song);
			}

			// The boss pool is refilled only when it is exhausted; then one boss is drawn and
			// removed from it.
			if (possibleBossSong.Count <= 0)
				FeedBossSong();
			PickRandomBossSong();
			allChallengesSongs = new List<ModelStoryCheckpoint>();
			// Draws eight distinct songs without replacement; each pick removes its candidate, so
			// at least eight candidates are needed.
			for (int i = 0; i < 8; i++)
			{
				int randomIndex = GetRandomIndex(playableSongsForChallenge.Count);
				allChallengesSongs.Add(playableSongsForChallenge[randomIndex]);
				playableSongsForChallenge.RemoveAt(randomIndex);
			}
		}

		// Debug shortcut: two dummy completions raise progression to 2, equal to
		// NUMBER_LEVEL_BEFORE_BOSS.
		if (VersionInfo.DEBUG_ChallengeFastComplete)
		{
			metaBeatChallengeResult.addLevelComplete(MetaBeatPointsResultForOneLevel.DEBUG_CreateDummy());
			metaBeatChallengeResult.addLevelComplete(MetaBeatPointsResultForOneLevel.DEBUG_CreateDummy());
			this.ChallengeSongCompleted.Add(ModelStoryCheckpointEnum.CAVERN_2);
			this.ChallengeSongCompleted.Add(ModelStoryCheckpointEnum.CAVERN_3);
			this.numSongsPlayed++;
			this.numSongsPlayed++;
		}
	}

	private void FeedBossSong()
	{
		for (int i = 0; i < ModelStoryCheckpointEnum.ALL_MULTI.length; i++)
		{
			ModelStoryCheckpoint song = ModelStoryCheckpointEnum.ALL_MULTI[i];
			if(song.modelSoundTrack.isGreyedOutInPractice())
            {
				continue;
            }
			if (!song.isAvailableInChallengeAndParty())
			{
				continue;
			}
			if (song.isBossBattle())
			{
				possibleBossSong.Add(song);
			} 
		}
		// Excludes the current boss so a refill cannot give the same boss twice in a row; skipped
		// while challengeBossSong is the NULL checkpoint set in start.
		if (!challengeBossSong.isNull)
			possibleBossSong.Remove(challengeBossSong);
	}

	private void PickRandomBossSong()
	{
		// Needs a non-empty pool; the drawn boss is removed so it cannot be drawn again before the
		// next refill.
		int randomIndex = GetRandomIndex(possibleBossSong.Count);
		challengeBossSong = possibleBossSong[randomIndex];
		possibleBossSong.RemoveAt(randomIndex);
	}

	public void ProgressChallenge(MetaSong i_MetaSong)
	{
		// Removes the song from the candidates, records it with the ribbon drawn in
		// CreateGameResult, then reseeds from the new progression count.
		RemovePlayedSong(i_MetaSong.modelSong);
		ChallengeSongCompleted.Add(i_MetaSong.modelSong);
		ChallengeRibbonCompleted.Add(challengeRibbon);
		this.numSongsPlayed++;
		ResetChallengeSeed();
	}

	virtual public void SendRibbonPackets()
	{
		return;
	}

	public void StartNewChallengeRun()
	{
		// The new run also counts in numSongsPlayed; the completed lists are cleared before
		// InitializeChallenge, so progression restarts at 0.
		this.numSongsPlayed++;
		this.ChallengeSongCompleted.Clear();
		this.ChallengeRibbonCompleted.Clear();
		metaBeatChallengeResult.startRunNew(getTypeOfGameplay());
		InitializeChallenge();
		logicChallengeStartLevel.ShowChallengeStart();
	}

	public void ResetChallengeSeed()
	{
		// Needs the generator created by InitializeChallenge.
		challengeRandomGenerator.seed = GetChallengeSeed();
	}

	public override void ManageResult()
	{
		base.ManageResult();

		// Marks this song complete in arcade progress at the challenge's difficulty, using the
		// best local rank of the pending level result.
		MetaArcadeSongProgress songProgress = MetaGameProgress.instance.metaArcadeProgress.getFromDiff(metaBeatChallengeResult.modelGameDiff).getSongProgressFromOnModel(metaSong.modelSong);
		MetaBeatPointsResultForOneLevel pending = metaBeatChallengeResult.getPendingLvl();
		ModelRank rank = pending.getBestRankLocal();
		songProgress.complete(rank);
	}

	public int GetRandomIndex(int maxValue)
	{
		double newRandom = challengeRandomGenerator.nextDouble();
		// Scales the generator's double by maxValue, floors it and clamps it to 0..maxValue-1; for
		// example, maxValue 8 and 0.99 give floor(7.92) = 7. With maxValue 0 the clamp yields -1,
		// so callers need a positive count.
		int randomIndex = Mathf.Clamp(Mathf.FloorToInt(maxValue * (float)newRandom), 0, maxValue-1);
		return randomIndex;
	}

	public void RemovePlayedSong(ModelStoryCheckpoint pModelSong)
	{
		// Walks backwards so that RemoveAt does not skip the next element; every matching entry is
		// removed.
		for (int i = allChallengesSongs.Count-1; i >= 0; i--)
		{
			if (allChallengesSongs[i].isEquals(pModelSong))
			{
				allChallengesSongs.RemoveAt(i);
			}
		}
	}

	public void ActivateRibbons()
	{
		// The manager is built once and reused across songs; the register is cleared before
		// ribbons are created and their callbacks activated.
		if (ribbonManager == null)
		{
			ribbonManager = new ChallengeRibbonManager(this, metaBeatChallengeResult);
		}
		RegisterManager.instance.Clear();
		ribbonManager.CreateRibbons();
		ribbonManager.ActivateCallbacks();
		ribbonManager.ClearRibbons();
	}

	public override void CreateGameResult(ModelStoryCheckpoint pModelSong)
	{
		base.CreateGameResult(pModelSong);
		// The ribbon for the upcoming song is drawn after the base result exists;
		// ProgressChallenge later stores it.
		challengeRibbon = ModelRibbonEnum.GetRandomRibbon(numSongsPlayed);
	}

	protected override void addLogicStartLevel()
	{
		// Keeps a typed reference and also sets the base field, so the shared level flow uses the
		// challenge start logic; addLogicEndLevel does the same for the end logic.
		logicChallengeStartLevel = addComponent(new LogicChallengeStartLevel(this)) as LogicChallengeStartLevel;
		logicStartLevel = logicChallengeStartLevel;
	}

	protected override void addLogicEndLevel()
	{
		logicChallengeEndLevel = addComponent(new LogicChallengeEndLevel(this)) as LogicChallengeEndLevel;
		logicEndLevel = logicChallengeEndLevel;
	}

	/// <summary>
	/// Virtual and called from start, so a derived actor can install its own vote component.
	/// </summary>
	protected virtual void AddLogicVote()
	{
		logicChallengeVote = addComponent(new LogicChallengeVote(this)) as LogicChallengeVote;
	}

	override public float levelStartShortDelay
	{
		get
		{
			if (VersionInfo.DEBUG_CollectTriangelChallenge)
			{
				return 1f;
			}
			return base.levelStartShortDelay;
		}
	}

	override public float levelStartLongDelay { get { return 950f; } }
}
