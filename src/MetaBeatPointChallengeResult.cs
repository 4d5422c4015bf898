
/// <summary>
/// Tracks beat-point results for one run of an arcade mode such as a challenge or a playlist. list
/// holds the finished levels, and pendingLvl holds the level being played. A run begins with
/// startRunNew or startRunCopyLast. Both reset the list, read the playlist, banked beat points and
/// difficulty from the global game progress, and create a new pending level. The copy variant also
/// carries local players' points over from the previous pending level and adds a game-over ribbon
/// after a failed challenge. completePendingLvl appends the pending level and builds the next one
/// from it.
/// </summary>
public class MetaBeatPointChallengeResult {

    /// <summary>
    /// Snapshot of the bank's beat points, taken when a run starts.
    /// </summary>
    internal uint bpInBankWhenStarted;

    public MetaPlayList metaPlaylist;
    MetaBeatPointsResultForOneLevel pendingLvl; //level pendant.

    public VectorFlash<MetaBeatPointsResultForOneLevel> list = new VectorFlash<MetaBeatPointsResultForOneLevel>();

    public ModelArcadeGamePlayType modelGamePlay = ModelArcadeGamePlayTypeEnum.NULL;

    public ModelGameDifficulty modelGameDiff = ModelGameDifficultyEnum.NORMAL;

    public MetaBeatPointChallengeResult() {
        this.metaPlaylist = new MetaPlayList();
    }

    public void startRunCopyLast(ModelArcadeGamePlayType pModelGamePlay) {
        list = new VectorFlash<MetaBeatPointsResultForOneLevel>();
        metaPlaylist = MetaGameProgress.instance.metaLocalMulti.metaPlaylist;
        bpInBankWhenStarted = MetaGameProgress.instance.metaRewardAnimation.bpInBank;

        this.modelGameDiff = MetaGameProgress.instance.modelGameDifficulty;

        this.modelGamePlay = pModelGamePlay;

        MetaBeatPointsResultForOneLevel newLvlToAddToResult = new MetaBeatPointsResultForOneLevel(modelGameDiff);
        // Runs before pendingLvl is replaced below, because both this copy and checkGameOverRibbon
        // read the previous pending level.
        newLvlToAddToResult.copyLocalPlayerBPPointFrom(pendingLvl);
        checkGameOverRibbon(newLvlToAddToResult);

        this.pendingLvl = newLvlToAddToResult;
        pendingLvl.setModelAccordingToPlayerManager(this);
    }

    private void checkGameOverRibbon(MetaBeatPointsResultForOneLevel newLvlResult) {
        if (pendingLvl == null) return;
        if (!pendingLvl.hasGameOvered) return;
        // A ribbon is added only when there was a previous pending level that game-overed in a
        // challenge mode.
        if (!modelGamePlay.isChallenge()) return;
        newLvlResult.addGameOverRibbon();
    }

    internal void updateSongPlayed(ActorNormalLevelLogic normalLogic, int numSongsPlayed) {
        // Songs are counted modulo 3. With 7 songs played the result is 1, so pending levels are
        // completed until list holds at least 1, and nothing happens if it already does.
        int songPlayedInLevel = numSongsPlayed % 3;
        while (getNumCompleted() < songPlayedInLevel) {
            completePendingLvl(normalLogic);
        }
    }

    public void startRunNew(ModelArcadeGamePlayType pModelGamePlay) {

        list = new VectorFlash<MetaBeatPointsResultForOneLevel>();
        metaPlaylist = MetaGameProgress.instance.metaLocalMulti.metaPlaylist;
        bpInBankWhenStarted = MetaGameProgress.instance.metaRewardAnimation.bpInBank;

        this.modelGameDiff = MetaGameProgress.instance.modelGameDifficulty;

        this.modelGamePlay = pModelGamePlay;

        MetaBeatPointsResultForOneLevel newLvlToAddToResult = new MetaBeatPointsResultForOneLevel(modelGameDiff);

        pendingLvl = newLvlToAddToResult;
        pendingLvl.setModelAccordingToPlayerManager(this);
    }

    public void completePendingLvl(ActorNormalLevelLogic normalLogic) {
        // The level is refreshed from the player manager before it is stored, and the next pending
        // level built from it is refreshed as well.
        pendingLvl.setModelAccordingToPlayerManager(this);
        this.addLevelComplete(pendingLvl);
        this.pendingLvl = MetaBeatPointsResultForOneLevel.createFromAfterLevel(modelGameDiff, pendingLvl);
        pendingLvl.setModelAccordingToPlayerManager(this);
    }

    /// <summary>
    /// Only players who were local, not online, on every completed level are checked.
    /// </summary>
    public bool hasAtLeastOneLocalPlayerCompleteChallengeWithRankAOrMore() {
        VectorFlash<ModelPlayer> vectorModelLocalPlayer = getAllLocalModelPlayer();
        for (int i = 0; i < vectorModelLocalPlayer.length; i++) {
            ModelPlayer v = vectorModelLocalPlayer[i];
            if (hasPlayerCompletedChallengeWithRankAOrMore(v)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A player passes only if every completed level and the pending level hold a result for them
    /// at rank A or higher. A missing result on any level returns false.
    /// </summary>
    private bool hasPlayerCompletedChallengeWithRankAOrMore(ModelPlayer modelPlayer) {
        for (int i = 0; i < this.list.length; i++) {
            MetaBeatPointsResultForOneLevel lvlResult = this.list[i];
            MetaBeatPointsResultPlayer metaP = lvlResult.getMetaFromPlayer(modelPlayer);
            if (metaP == null) {
                return false;
                //incomplete run.
            }
            if (!metaP.modelRank.isHigherOrEqual(ModelRankEnum.RANK_A)) {
                return false;
            }
        }

        MetaBeatPointsResultPlayer pendingMetaP = this.pendingLvl.getMetaFromPlayer(modelPlayer);
        if (pendingMetaP == null) {
            return false;
            //incomplete run.
        }
        if (!pendingMetaP.modelRank.isHigherOrEqual(ModelRankEnum.RANK_A)) {
            return false;
        }

        return true;
    }

    private VectorFlash<ModelPlayer> getAllLocalModelPlayer() {
        VectorFlash<ModelPlayer> res = new VectorFlash<ModelPlayer>();
        for (int i = 0; i < ModelPlayerEnum.ALL.length; i++) {
            ModelPlayer v = ModelPlayerEnum.ALL[i];
            // With an empty list, every player in ModelPlayerEnum.ALL counts as local.
            if (!isModelPlayerLocalOnAllLevel(v)) {
                continue;
            }
            res.push(v);
        }
        return res;
    }

    private bool isModelPlayerLocalOnAllLevel(ModelPlayer modelPlayer) {
        for (int i = 0; i < this.list.length; i++) {
            MetaBeatPointsResultForOneLevel lvlResult = this.list[i];
            MetaBeatPointsResultPlayer metaP = lvlResult.getMetaFromPlayer(modelPlayer);
            if (metaP == null) {
                return false;
                //incomplete run.
            }
            if (metaP.modelPlayerRewardType.isOnline()) {
                return false;
            }
        }
        return true;
    }

    public void addEmptyLevelComplete() {
        this.list.push(new MetaBeatPointsResultForOneLevel(ModelGameDifficultyEnum.NORMAL));
    }

    public void addLevelComplete(MetaBeatPointsResultForOneLevel levelResult) {
        // The same-ribbon team bonus is baked when a level is stored, before it joins the list.
        levelResult.bakeSameRibbonInTeamBonus();
        this.list.push(levelResult);
    }

    public int getLevelIndex() {
        return this.list.length;
    }

    public MetaBeatPointsResultForOneLevel getLast() {
        return this.list[this.list.length - 1];
    }

    public void restartLevel() {
        // Restarting replaces the pending level with one derived from it and adds nothing to list,
        // so the level index does not change.
        this.pendingLvl = MetaBeatPointsResultForOneLevel.createFromAfterLevel(modelGameDiff, this.pendingLvl);
        pendingLvl.setModelAccordingToPlayerManager(this);
    }

    public bool isAllLevelsComplete() {
        if (isChallenge()) {
            // Challenges always end after 3 levels; other modes end after one level per playlist
            // song.
            return getLevelIndex() >= 3;
        } else {
            return getLevelIndex() >= metaPlaylist.getNumSongs();
        }
    }

    internal void applyXpToProgress() {
        // Party-mode runs give no beat points to progress.
        if (modelGamePlay.isPartyMode())
            return;
        for (int i = 0; i < this.list.length; i++) {
            this.list[i].applyAllBPToProgress();
        }
    }

    internal MetaBeatPointsResultForOneLevel getPendingLvl() {
        return pendingLvl;
    }

    internal int getNumCompleted() {
        return this.list.length;
    }

    internal ModelSoundTrack getModelSoundtrackOfIndex(int i) {
        return metaPlaylist.getSongAt(i).modelSoundTrack;
    }

    internal ModelSoundTrack getNextSoundtrack() {
        int indexTogo = list.length;
        // The next song's index equals the number of completed levels, so after 2 completed levels
        // this returns playlist song 2, the third one.
        return metaPlaylist.getSongAt(indexTogo).modelSoundTrack;
    }

    internal bool isOnlyFirstLvlCompleted() {
        return list.length <= 1;
    }

    internal bool hasExactlyXLevelCompleted(int n) {
        return list.length == n;
    }

    internal int getBpTotalRun() {
        uint n = 0;

        // Totals are added as uint and cast to int only at the end.
        for (int i = 0; i < list.length; i++) {
            n += list[i].getBPTotal();
        }

        return (int)n;
    }

    public bool canSkipResult() {
        return !isOnlineMultiplayer();
    }

    public bool isPlaylistOf10Songs() {
        if (!isPlaylist()) return false;
        return metaPlaylist.getNumSongs() >= 10;
    }

    public bool isPlaylistOfAllBosses() {
        if (!isPlaylist()) return false;
        // Returns true when every boss battle in ALL_MULTI is in the playlist, which is also true
        // if ALL_MULTI contains no boss battles.
        for (int i = 0; i < ModelStoryCheckpointEnum.ALL_MULTI.length; i++) {
            ModelStoryCheckpoint sC = ModelStoryCheckpointEnum.ALL_MULTI[i];
            if (!sC.isBossBattle()) continue;
            if (!isInPlaylist(sC)) {
                return false;
            }
        }
        return true;
    }

    private bool isInPlaylist(ModelStoryCheckpoint modelStory) {
        for (int i = 0; i < metaPlaylist.modelSongList.length; i++) {
            ModelStoryCheckpoint sC = metaPlaylist.modelSongList[i];
            if (sC.isEquals(modelStory)) {
                return true;
            }
        }
        return false;
    }

    public bool isOnlineMultiplayer() {
        return modelGamePlay.isOnline();
    }

    public bool isChallenge() {
        return modelGamePlay.isChallenge();
    }

    public bool isPlaylist() {
        return modelGamePlay.isPlaylist();
    }

    public static MetaBeatPointChallengeResult DEBUG_createDummy() {
        MetaBeatPointChallengeResult r = new MetaBeatPointChallengeResult();
        r.addLevelComplete(MetaBeatPointsResultForOneLevel.DEBUG_CreateDummy());
        r.addLevelComplete(MetaBeatPointsResultForOneLevel.DEBUG_CreateDummy());
        r.addLevelComplete(MetaBeatPointsResultForOneLevel.DEBUG_CreateDummy());
        r.addLevelComplete(MetaBeatPointsResultForOneLevel.DEBUG_CreateDummy());
        r.addLevelComplete(MetaBeatPointsResultForOneLevel.DEBUG_CreateDummy());
        r.addLevelComplete(MetaBeatPointsResultForOneLevel.DEBUG_CreateDummy());
        r.addLevelComplete(MetaBeatPointsResultForOneLevel.DEBUG_CreateDummy());
        // Test data: seven completed dummy levels in a playlist run with 499 beat points in the
        // bank.
        r.bpInBankWhenStarted = 499;
        r.metaPlaylist = MetaPlayList.DEBUG_createDummy();
        r.modelGamePlay = ModelArcadeGamePlayTypeEnum.PLAYLIST;
        return r;
    }

    public static MetaBeatPointChallengeResult DEBUG_createDummyForRankATest() {
        MetaBeatPointChallengeResult r = new MetaBeatPointChallengeResult();
        r.addLevelComplete(MetaBeatPointsResultForOneLevel.DEBUG_CreateDummyForRankTest());
        r.addLevelComplete(MetaBeatPointsResultForOneLevel.DEBUG_CreateDummyForRankTest());
        r.addLevelComplete(MetaBeatPointsResultForOneLevel.DEBUG_CreateDummyForRankTest());
        // Sets the first entry of the second level to rank B, so that the rank check fails for
        // that entry.
        r.list[1].listAll[0].modelRank = ModelRankEnum.RANK_B;

        r.bpInBankWhenStarted = 499;
        r.metaPlaylist = MetaPlayList.DEBUG_createDummy();
        r.modelGamePlay = ModelArcadeGamePlayTypeEnum.CHALLENGE_LOCAL;
        return r;
    }
}
