/*
 * Runs the song vote between challenge levels. startVote resets the challenge seed, draws three
 * distinct entries from the challenge song list and opens the vote UI. When votes are registered,
 * each living hero votes for every song whose screen band contains its vertical position; the top
 * count wins and ties are broken at random. The winner loads asynchronously, and the level intro
 * plays once both loading has finished and the vote UI is closed or gone, whichever happens last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LogicChallengeVote : ActorComponent {
    public ActorChallengeLevelLogic actorChallengeGame;
    public List<string> votes;
    public UI_VoteSongs voteUI;
    public bool m_IsVoting;
    public ModelStoryCheckpoint CurrentSongVote1;
    public ModelStoryCheckpoint CurrentSongVote2;
    public ModelStoryCheckpoint CurrentSongVote3;
    private LoadAllAssetsOfModelSongSimul m_SongLoadingRequest;
    /// <summary>
    /// NULL until pickWinner runs, and reset to NULL by startVote.
    /// </summary>
    private ModelStoryCheckpoint WinningSong = ModelStoryCheckpointEnum.NULL;

    public LogicChallengeVote(ActorChallengeLevelLogic pActorChallengeGame) {
        actorChallengeGame = pActorChallengeGame;
    }

    /// <summary>
    /// Works on a copy, so the challenge list is untouched; removing each pick keeps a position
    /// from being drawn twice. Needs at least three songs.
    /// </summary>
    private void PickVoteSongs() {
        List<ModelStoryCheckpoint> songsRemoved = new List<ModelStoryCheckpoint>(actorChallengeGame.allChallengesSongs);
        int randomindex = actorChallengeGame.GetRandomIndex(songsRemoved.Count);
        CurrentSongVote1 = songsRemoved[randomindex];
        songsRemoved.RemoveAt(randomindex);
        randomindex = actorChallengeGame.GetRandomIndex(songsRemoved.Count);
        CurrentSongVote2 = songsRemoved[randomindex];
        songsRemoved.RemoveAt(randomindex);
        randomindex = actorChallengeGame.GetRandomIndex(songsRemoved.Count);
        CurrentSongVote3 = songsRemoved[randomindex];
        songsRemoved.RemoveAt(randomindex);
    }

    /// <summary>
    /// Returns the vote slot 1 to 3, or 0 for a song that is not on the ballot; slots are checked
    /// in order, so the first match wins.
    /// </summary>
    public int GetSongIndex(ModelStoryCheckpoint modelSong) {
        if (modelSong.isEquals(CurrentSongVote1))
            return 1;
        if (modelSong.isEquals(CurrentSongVote2))
            return 2;
        if (modelSong.isEquals(CurrentSongVote3))
            return 3;
        return 0;
    }

    /// <summary>
    /// The close callback is cleared before the UI is destroyed so onVoteUIClosed cannot start the
    /// intro for a torn-down vote.
    /// </summary>
    public override void destroy() {
        base.destroy();
        if (voteUI != null && !voteUI.destroyed) {
            voteUI.callbackOnClose = null;
            voteUI.destroy();
            voteUI = null;
        }
        if (m_SongLoadingRequest != null) {
            m_SongLoadingRequest.CancelLoading();
            m_SongLoadingRequest = null;
        }
        UIBase.manager.destroyAll(typeof(UI_VoteTuto));
    }

    /// <summary>
    /// A spot is a third of the screen height centered on the song's y, inclusive at both edges.
    /// With height 1080, a hero at y 720 is exactly 180 from both 540 and 900, so it falls in slots
    /// 2 and 3.
    /// </summary>
    protected virtual bool isHeroInSpot(Hero h, ModelStoryCheckpoint modelSong) {
        if (h == null) return false;
        float songY = getYOfModelSong(modelSong);
        float ldeltaY = songY - h.renderComponent.getYRelativeToScreen();
        float spotSize = ResolutionManager.getGameHeight() / 3;
        return MathFlash.abs(ldeltaY) <= spotSize / 2;
    }

    protected float getYOfModelSong(ModelStoryCheckpoint modelSong) {
        int songIndex = GetSongIndex(modelSong) - 1;
        float yOfFirstSong = ResolutionManager.getGameHeight() / 6;
        // y = index·H/3 + H/6, giving band centers H/6, H/2 and 5H/6; with H = 1080 these are 180,
        // 540 and 900. A song off the ballot maps to index -1, so -180.
        return songIndex * yOfFirstSong * 2 + yOfFirstSong;
    }
    
    /// <summary>
    /// Null and destroyed heroes are skipped, so only living heroes count as votes.
    /// </summary>
    protected int getNumVoteInSpot(ModelStoryCheckpoint modelSong) {
        ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;
        int numHeroInSpot = 0;
        for (int i = 0; i < heroManager.actorList.length; i++) {
            Hero hero = heroManager.actorList[i] as Hero;
            if (hero == null || hero.destroyed) continue;

            if (isHeroInSpot(hero, modelSong))
                numHeroInSpot++;
        }
        return numHeroInSpot;
    }

    public virtual bool isAtLeastOneHeroInSpot(ModelStoryCheckpoint modelSong) {
        ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;

        for (int i = 0; i < heroManager.actorList.length; i++) {
            Hero hero = heroManager.actorList[i] as Hero;
            if (hero == null || hero.destroyed) continue;

            if (isHeroInSpot(hero, modelSong))
                return true;
        }
        return false;
    }

    /// <summary>
    /// The threshold is floor(n/2)+1, where n counts every actor in heroManager, destroyed ones
    /// included: 4 gives 3 and 3 gives 2.
    /// </summary>
    public virtual bool isMajorityInSpot(ModelStoryCheckpoint modelSong) {
        ActorObjectManager heroManager = MainGame.instance.gameSceneManager.gameScene.heroManager;

        int numHeroInSpot = getNumVoteInSpot(modelSong);
        float numPlayer = heroManager.actorList.length;
        numPlayer = MathFlash.floor(numPlayer * 0.5f) + 1;

        return numHeroInSpot >= numPlayer;
    }

    /// <summary>
    /// One id per hero in each band; for example, two heroes in slot 1 and one in slot 3 give [id1,
    /// id1, id3].
    /// </summary>
    public List<string> getArrayOfVote() {
        List<string> votes = new List<string>();
        addIdInArray(CurrentSongVote1.id, votes, getNumVoteInSpot(CurrentSongVote1));
        addIdInArray(CurrentSongVote2.id, votes, getNumVoteInSpot(CurrentSongVote2));
        addIdInArray(CurrentSongVote3.id, votes, getNumVoteInSpot(CurrentSongVote3));

        return votes;
    }

    protected List<string> addIdInArray(string id, List<string> output, int count) {
        for (int i = 0; i < count; i++) {
            output.Add(id);
        }

        return output;
    }

    public virtual void registerVotes(){
        votes = getArrayOfVote();
        ConsolidateVotes(votes);
    }

    public void ConsolidateVotes(List<string> votes) {
        Hashtable i_Votes = new Hashtable();
        for (int i = 0; i < votes.Count; i++) {
            // The Hashtable indexer yields null for a missing key, which marks a song's first
            // vote.
            if (i_Votes[votes[i]] == null) {
                i_Votes[votes[i]] = 1;
            } else {
                int nb_Vote = ((int)i_Votes[votes[i]]);
                nb_Vote++;
                i_Votes[votes[i]] = nb_Vote;
            }

        }
        SelectVoteWinner(i_Votes);
    }

    /// <summary>
    /// Needs at least one vote: with an empty table, winner stays empty and winner[0] throws.
    /// Random.Range with int bounds excludes the upper bound, so every tied song has an equal
    /// chance.
    /// </summary>
    private void SelectVoteWinner(Hashtable i_Votes) {
        int highest = 0;
        List<string> winner = new List<string>();
        string selectedSong = string.Empty;
        foreach (DictionaryEntry entry in i_Votes) {
            int newValue = (int)entry.Value;
            if (newValue > highest) {
                winner.Clear();
                highest = newValue;
                winner.Add((string)entry.Key);
            } else if (newValue == highest) {
                winner.Add((string)entry.Key);
            }
        }
        selectedSong = winner.Count > 1 ? winner[Random.Range(0, winner.Count)] : winner[0];
        ModelStoryCheckpoint Model = ModelStoryCheckpointEnum.getFromId(selectedSong);
        pickWinner(Model);
    }

    public virtual void pickWinner(ModelStoryCheckpoint model) {
        m_IsVoting = false;
        WinningSong = model;
        // All three previews are unloaded, the winner's included, before the full asset load
        // starts.
        CurrentSongVote1.unloadPreviewAssets();
        CurrentSongVote2.unloadPreviewAssets();
        CurrentSongVote3.unloadPreviewAssets();

        m_SongLoadingRequest = LogicLoadAllAssetOfModelSong.LoadAllAssetAsync(model, new Callback(onAssetLoadingComplete));
        if (voteUI != null) {
            voteUI.showWinner(model);
            voteUI.callbackOnClose = new Callback(onVoteUIClosed);
        }
    }

    /// <summary>
    /// If the UI is still open, onVoteUIClosed starts the intro instead.
    /// </summary>
    private void onAssetLoadingComplete() {
        m_SongLoadingRequest = null;
        InitLevel(WinningSong);
        if (voteUI == null || voteUI.destroyed) {
            actorChallengeGame.logicChallengeStartLevel.playLevelIntro();
        }
    }

    protected virtual void InitLevel(ModelStoryCheckpoint model) {        
        actorChallengeGame.logicChallengeStartLevel.initLevel(model);
    }

    /// <summary>
    /// If loading is still running, onAssetLoadingComplete starts the intro instead.
    /// </summary>
    private void onVoteUIClosed() {
        if (WinningSong.isAssetsLoaded()) {        
            actorChallengeGame.logicChallengeStartLevel.playLevelIntro();
        }
    }

    public virtual void startVote() {
        m_IsVoting = true;
        WinningSong = ModelStoryCheckpointEnum.NULL;
        actorChallengeGame.ResetChallengeSeed();
        PickVoteSongs();
        showVoteUI();
    }

    private void showVoteUI() {
        voteUI = new UI_VoteSongs(actorChallengeGame);
    }
}
