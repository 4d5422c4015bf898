/*
 * Keeps all player progress in one static instance, MetaGameProgress.instance, which other classes
 * read directly. Save encodes the options, story, arcade, profile, stats and reward animation
 * sections into one Hashtable and serializes it to JSON. Load parses JSON and hands each present
 * section to its decode. The remaining methods update profile counters and flags after challenges.
 */
using System.Collections;
using MiniJSON;
using UnityEngine;

public class MetaGameProgress
{
	public static MetaGameProgress instance = new MetaGameProgress();
	public int numPlay;
	public MetaOptions metaOptions = new MetaOptions();
	public MetaStoryProgress metaStoryProgress = new MetaStoryProgress();
	public MetaMainMenuProgress metaMainMenuProgress = new MetaMainMenuProgress();
	public MetaArcadeProgress metaArcadeProgress = new MetaArcadeProgress();
	public MetaPlayerProfile metaPlayerProfile = new MetaPlayerProfile();
	public MetaLocalMulti metaLocalMulti = new MetaLocalMulti();
	public MetaStatsProgress metaStats = new MetaStatsProgress();
	public ModelTypeOfGame modelTypeOfGame = ModelTypeOfGameEnum.STORY;
	public ModelGameDifficulty modelGameDifficulty = ModelGameDifficultyEnum.NORMAL;
	public MetaRewardAnimationToShow metaRewardAnimation = new MetaRewardAnimationToShow();
	public MetaBeatPointChallengeResult metaBeatPointResult = new MetaBeatPointChallengeResult();

	/// <summary>
	/// Reused by every Encode, and only the six section keys are written. numPlay, the local
	/// playlist, the menu progress and the current game type and difficulty are therefore not part
	/// of the save.
	/// </summary>
	private Hashtable objData = new Hashtable();

	public MetaGameProgress()
	{
		this.numPlay = 0;
	}
	
	/// <summary>
	/// Resets stats, story, arcade, profile, reward animation and numPlay; options are left
	/// untouched.
	/// </summary>
	public void Clear()
	{
		metaStats.clear();
		metaStoryProgress.clear();
		metaArcadeProgress.clear();
		metaPlayerProfile.Clear();
		metaRewardAnimation.clear();
		this.numPlay = 0;
	}
	
	public string Save()
	{
		return Json.Serialize(Encode());
	}
	
	private Hashtable Encode()
	{
		this.objData["metaOptions"] = this.metaOptions.encode();
		this.objData["metaStoryProgress"] = this.metaStoryProgress.encode();
		this.objData["metaArcadeProgress"] = this.metaArcadeProgress.encode();
		this.objData["metaPlayerProfile"] = this.metaPlayerProfile.Encode();
		this.objData["metaStats"] = this.metaStats.encode();
		this.objData["metaRewardAnimation"] = this.metaRewardAnimation.encode();
        return this.objData;
	}
	
	public void Load(string saveData)
	{
		// Any exception during parsing or decoding is logged and dropped, and sections decoded
		// before the failure stay applied.
		try
		{
			var deserialized = Json.Deserialize(saveData);
			// A result that is not a Hashtable becomes null through the as cast, which Decode
			// ignores.
			Decode(deserialized as Hashtable);
		}
		catch (System.Exception err)
		{
			Debug.LogWarning("CORRUPTED FILE , IGNORED : " +err);
		}
	}

	private void Decode(Hashtable obj)
	{
		if (obj == null)
		{
			return;
		}

		// Sections are optional, and a missing key leaves that part at its current value. A value
		// that is not a Hashtable throws an InvalidCastException, which Load catches.
		if (obj.Contains("metaOptions"))
		{
			this.metaOptions.decode((Hashtable)obj["metaOptions"]);
		}
		if (obj.Contains("metaStoryProgress"))
		{
			this.metaStoryProgress.decode((Hashtable)obj["metaStoryProgress"]);
		}
		if (obj.Contains("metaArcadeProgress"))
		{
			this.metaArcadeProgress.decode((Hashtable)obj["metaArcadeProgress"]);
		}
		if (obj.Contains("metaPlayerProfile"))
		{
			this.metaPlayerProfile.Decode((Hashtable)obj["metaPlayerProfile"]);
		}
		if (obj.Contains("metaStats"))
		{
			this.metaStats.decode((Hashtable)obj["metaStats"]);
		}
		if (obj.Contains("metaRewardAnimation"))
		{
			this.metaRewardAnimation.decode((Hashtable)obj["metaRewardAnimation"]);
		}
	}

	public void DEBUGDummyValues()
	{
        numPlay = 1;
    }

    public bool IsEmpty()
    {
		// Any completed story song marks the save as used, even when numPlay is 0.
		if (this.metaStoryProgress.metaSongGroup.getNumComplete() > 0)
		{
			return false;
		}
		
		return numPlay <= 0 ;
    }

    internal void checkForRankAEverywhere(MetaBeatPointChallengeResult metaResult)
    {
		if (!metaResult.hasAtLeastOneLocalPlayerCompleteChallengeWithRankAOrMore())
		{
			return;
		}
		this.metaPlayerProfile.hasFinishedChallengeWithRankA = true;
	}

	/// <summary>
	/// Also records the points on the reward animation data, which addBPToPlayerOnly skips.
	/// </summary>
	internal void addBPToPlayerAndBank(uint bp)
	{
		this.metaPlayerProfile.AddBp(bp);
		this.metaRewardAnimation.AddBpInBank(bp);

	}

    internal void addBPToPlayerOnly(uint bp)
    {
		this.metaPlayerProfile.AddBp(bp);
	}

    internal void addChallengeRescueFriend()
    {
		this.metaPlayerProfile.numChallengeFriendsRescued++;
	}

    internal void addChallengeDash()
    {
		this.metaPlayerProfile.numChallengeDash ++;
	}

	internal void addRibbon(int i_NumRibbon)
	{
		this.metaPlayerProfile.numRibbonAwarded += i_NumRibbon;
	}

    internal void checkForPlaylistRequirement(MetaBeatPointChallengeResult metaChallenge)
    {
		// Both flags only go from false to true here; failing a check never clears them.
		if (metaChallenge.isPlaylistOf10Songs())
        {
			this.metaPlayerProfile.hasMadePlaylist10Songs = true;
		}
		if (metaChallenge.isPlaylistOfAllBosses())
        {
			this.metaPlayerProfile.hasMadePlaylistBossRun = true;
        }
    }

	//Used for debug
	public void DEBUG_CompleteAllAchievement()
    {

		this.metaPlayerProfile.hasMadePlaylist10Songs = true;
		this.metaPlayerProfile.hasFinishedChallengeWithRankA = true;
		this.metaPlayerProfile.hasFinishedRankSWithoutDash = true;
		this.metaPlayerProfile.hasCompleted1TrackWithoutDashing = true;
		this.metaPlayerProfile.hasMadePlaylistBossRun = true;
        this.metaPlayerProfile.numChallengeDash = 10000;
		this.metaPlayerProfile.numChallengeFriendsRescued = 10000;
		this.metaPlayerProfile.numChallengeCompleted = 10000;
		this.metaPlayerProfile.numRibbonAwarded = 10000;
		this.metaPlayerProfile.bp = 100000;
		this.metaStoryProgress.hasCompletedStoryMode = true;
		metaArcadeProgress.DEBUG_rankS_All();
	}
}
