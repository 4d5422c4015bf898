/*
 * Runs an arcade session that plays songs one after another, either as a playlist built from the
 * given checkpoints or in party mode. The constructor only stores the list and the flag. start()
 * fills the party queue, opens a new run on the shared beat-point result for the matching gameplay
 * type, and schedules the first song after a wait. PlayNextSong takes the next checkpoint and
 * loads its assets asynchronously, then onAssetLoadingComplete initialises the level and plays its
 * intro. The end-level logic calls PlayNextSong again after each song, and a playlist run fades
 * back to the practice menu once its list is empty.
 */
using System.Collections.Generic;
using Assets.src.com.galdetra.effect;
using Rewired;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class ActorArcadeLevelLogic : ActorNormalLevelLogic
{
    public LogicArcadeStartLevel logicArcadeStartLevel;
    public LogicArcadeEndLevel logicArcadeEndLevel;
    public LogicArcadePlayers logicArcadePlayers;

    public bool isParty = false;

    /// <summary>
    /// Consumed from the front by PlayNextSong in playlist mode, so it shrinks as songs are played.
    /// A null list means party mode was launched from the main menu.
    /// </summary>
    List<ModelStoryCheckpoint> practiceList;
    /// <summary>
    /// Queue used only in party mode; FeedPartyList refills it whenever it is empty, so a party run
    /// never runs out of songs.
    /// </summary>
    List<ModelStoryCheckpoint> partyList;
    /// <summary>
    /// The checkpoint most recently taken from a queue; it stays null until the first PlayNextSong.
    /// </summary>
    ModelStoryCheckpoint currentSong = null;
 
    public ChallengeRibbonManager ribbonManager;
    public MetaBeatPointChallengeResult metaBeatChallengeResult;
    public LogicChallengePreviewEffect logicChallengeMusicLoop;

    public ActorArcadeLevelLogic(List<ModelStoryCheckpoint> pPracticeList, bool pIsParty)
        : base(null)
    {
        logicChallengeMusicLoop = new LogicChallengePreviewEffect(this);

        practiceList = pPracticeList;
        isParty = pIsParty;

    }

    public override void start()
    {
        base.start();

        addComponent(logicChallengeMusicLoop);

        // partyList is created here rather than in the constructor, so FeedPartyList and
        // PlayNextSong depend on start() having run first.
        partyList = new List<ModelStoryCheckpoint>();
        FeedPartyList();

        metaBeatChallengeResult = MetaGameProgress.instance.metaBeatPointResult;
        if (isParty)
        {
            metaBeatChallengeResult.startRunNew(ModelArcadeGamePlayTypeEnum.PARTY_MODE);
        }
        else {
            metaBeatChallengeResult.startRunNew(ModelArcadeGamePlayTypeEnum.PLAYLIST);
            // Only playlist runs hand their song list to the result object.
            metaBeatChallengeResult.metaPlaylist = new MetaPlayList(practiceList);
        }

        logicRewindMusic.infiniteRewind = true;

        // Wait some time before starting the first song
        CallbackTimerEffect.addWaitCallFctToActor(this, showStartPlaylist, 250);
    }

    /// <summary>
    /// Re-arms the ribbons for the retry, restarts the pending level in the result, rewinds the
    /// music to its restart point and removes every player.
    /// </summary>
    public void restartSong() {
        ActivateRibbons();
        metaBeatChallengeResult.restartLevel();
        logicRewindMusic.rewindMusicToRestart();
        logicPlayers.destroyAllPlayers();
    }

    public override ModelArcadeGamePlayType getTypeOfGameplay()
    {
        if (isParty) {
            return ModelArcadeGamePlayTypeEnum.PARTY_MODE;
        }
        return ModelArcadeGamePlayTypeEnum.PLAYLIST;
    }

    /// Register on the game progress, the best rank for this song
    public override void ManageResult() {
        base.ManageResult();

        // Party runs stop after the base handling, so only playlist runs mark song progress.
        if (isParty) {
            return;
        }

        // Progress is looked up first by the run's difficulty, then by the song currently loaded.
        MetaArcadeSongProgress songProgress = MetaGameProgress.instance.metaArcadeProgress.getFromDiff(metaBeatChallengeResult.modelGameDiff)
                                            .getSongProgressFromOnModel(metaSong.modelSong);

        MetaBeatPointsResultForOneLevel lvl = metaBeatChallengeResult.getPendingLvl();
        ModelRank bestLocalRank = lvl.getBestRankLocal();

        songProgress.complete(bestLocalRank);
    }

    private void showStartPlaylist()
    {
        PlayNextSong();
    }

    #region RIBBONS
    internal void ActivateRibbons()
    {
        // The manager is created on the first call and reused afterwards; metaBeatChallengeResult
        // is only set once start() has run.
        if(ribbonManager == null)
            ribbonManager = new ChallengeRibbonManager(this, metaBeatChallengeResult);

        // Clear register manager for ribbons
        RegisterManager.instance.Clear();

        ribbonManager.CreateRibbons();
        ribbonManager.ActivateCallbacks();
        ribbonManager.ClearRibbons();
    }
    #endregion
    /// <summary>
    /// Each override stores the new component in both the arcade-typed field and the base field, so
    /// base logic and arcade code share one instance.
    /// </summary>
    protected override void addLogicStartLevel()
    {
        logicArcadeStartLevel = addComponent(new LogicArcadeStartLevel(this)) as LogicArcadeStartLevel;
        logicStartLevel = logicArcadeStartLevel;
    }

    protected override void addLogicEndLevel()
    {
        logicArcadeEndLevel = addComponent(new LogicArcadeEndLevel(this)) as LogicArcadeEndLevel;
        logicEndLevel = logicArcadeEndLevel;
    }

    protected override void addLogicPlayers()
    {
        logicArcadePlayers = addComponent(new LogicArcadePlayers(this)) as LogicArcadePlayers;
        logicPlayers = logicArcadePlayers;
    }

    internal override bool isAssistModeOn()
    {
        if (isParty) return true;
        return false;
    }

    public void PlayNextSong()
    {
        // Spawn pools are cleared before every song, including the playlist case that only fades
        // to the menu.
        SpawnPoolManager.ClearPools();
        if (isParty)
        {
            if (partyList.Count <= 0)
            {
                FeedPartyList();
            }
            // The party queue is already shuffled or copied in order, so taking index 0 follows
            // that order.
            int index = 0;
            currentSong = partyList[index];
            partyList.RemoveAt(index);
        }
        else
        {
            // With the playlist exhausted nothing is loaded; the run fades out to the practice
            // menu instead.
            if (isOutOfPracticeSongs())
            {
                fadeToMenu();
                return;
            }
            currentSong = practiceList[0];
            practiceList.RemoveAt(0);
        }

        LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(currentSong, new Callback(onAssetLoadingComplete));
    }

    private void fadeToMenu()
    {
        logicChallengeMusicLoop.fadeToStopNoDestroy();
        // The music fades first, then a black flash fades in over 120 before the scene is left.
        EffectFlashColorFadeIn.create(0x000000, 120, new Callback(LeaveToPracticeMenu));
    }

    private void onAssetLoadingComplete()
    {
        logicArcadeStartLevel.initLevel(currentSong);
        logicArcadeStartLevel.playLevelIntro();
    }


    private void FeedPartyList()
    {
        partyList.Clear();

        // From the main menu, a multiplayer checkpoint is kept only if its soundtrack is not
        // greyed out in practice, it is unlocked in playlists and it is available in challenge and
        // party. Otherwise the given list is copied in order, so a party run with [A, B] plays A,
        // B, then refills to A, B again.
        if (isPartyModeFromMainMenu())
        {
            for (int i = 0; i < ModelStoryCheckpointEnum.ALL_MULTI.length; i++)
            {
                ModelStoryCheckpoint m = ModelStoryCheckpointEnum.ALL_MULTI[i];
                if (m.modelSoundTrack.isGreyedOutInPractice())
                {
                    continue;
                }
                if (!m.isUnlockedInPlaylist())
                {
                    continue;
                }
                if (!m.isAvailableInChallengeAndParty())
                {
                    continue;
                }
                partyList.Add(ModelStoryCheckpointEnum.ALL_MULTI[i]);
            }
            // Rand list
            MyMath.shuffle(partyList, s => UnityEngine.Random.Range(0, s + 1));
        }
        else {
            for (int i = 0; i < practiceList.Count; i++)
            {
                partyList.Add(practiceList[i]);
            }
        }
    }

    private bool isPartyModeFromMainMenu()
    {
        return practiceList == null;
    }

    private void LeaveToPracticeMenu()
    {
        MainGame.instance.gameSceneManager.destroyScene();
        JukeBox.fadeAllMusicToDestroy(1);
        new UI_Practice();
        EffectFlashColor.create(0x000000, 60).start();
    }

    public bool isOutOfPracticeSongs()
    {
        return practiceList.Count <= 0;
    }

    public ModelStoryCheckpoint getSongToBeLoaded()
    {
        // Returns the NULL checkpoint once a playlist is exhausted; otherwise it returns the song
        // last taken by PlayNextSong.
        if(!isParty && isOutOfPracticeSongs())
            return ModelStoryCheckpointEnum.NULL;

        return currentSong;
    }

    public override float levelStartShortDelayShowCredits
    {
        get
        {
            return 30;
        }
    }

    public override float levelStartShortDelay
    {
        get
        {
            // Party mode uses twice the playlist delay: 120 against 60.
            if (isParty) {
                return 120;
            }
            return 60;
        }
    }
}
