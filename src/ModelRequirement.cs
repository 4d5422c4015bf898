/// <summary>
/// Goal model that holds a text, a target value and a linked achievement, and reads progress live
/// from MetaGameProgress. getCurrentValue chooses which profile counter applies by testing which
/// requirement this is, in a fixed order; isSatisfied and getProgressTxt are both built on it.
/// Requirements given a rank count ranked results instead. Boolean profile flags count as 0 or 1,
/// so a target of 1 works as a yes/no test.
/// </summary>
public class ModelRequirement : ModelBase
{
    public TextInstance txt;
    public int valueToReach;
    public ModelAchievement linkedAchievement;
    /// <summary>
    /// Stays ModelRankEnum.NULL unless ModelRequirementPartyEnum.createRank sets it. isRank treats
    /// a non-null rank as the marker for rank-counting requirements.
    /// </summary>
    internal ModelRank modelRank = ModelRankEnum.NULL;

    public ModelRequirement(string pId, TextInstance txt, int valueToReach, ModelAchievement linkedAchievement) : base(pId)
    {
        this.txt = txt;
        this.valueToReach = valueToReach;
        this.linkedAchievement = linkedAchievement;
    }

    public string getRequirementStr()
    {
        string str = txt.getText();
        // Puts the target in place of "[x]", so a REQUIREMENT_BP_2000 text containing "[x]" shows
        // 2000 there.
        str = FlashUtils.myReplace(str, "[x]", valueToReach.ToString());
        return str;
    }

    public bool isBP()
    {
        if (this.isEquals(ModelRequirementLevelEnum.REQUIREMENT_BP_2000))
        {
            return true;
        }
        if (this.isEquals(ModelRequirementLevelEnum.REQUIREMENT_BP_7500))
        {
            return true;
        }
        if (this.isEquals(ModelRequirementLevelEnum.REQUIREMENT_BP_25000))
        {
            return true;
        }
        return false;
    }
    private bool isPlayChallenge()
    {
        if (this.isEquals(ModelRequirementLevelEnum.REQUIREMENT_PLAY_CHALLENGE_25))
        {
            return true;
        }
        if (this.isEquals(ModelRequirementLevelEnum.REQUIREMENT_PLAY_CHALLENGE_50))
        {
            return true;
        }
        if (this.isEquals(ModelRequirementLevelEnum.REQUIREMENT_PLAY_CHALLENGE_100))
        {
            return true;
        }
        return false;
    }

    private bool isSaveFriends()
    {
        if (this.isEquals(ModelRequirementLevelEnum.REQUIREMENT_CHALLENGE_SAVE_50_FRIENDS))
        {
            return true;
        }
        if (this.isEquals(ModelRequirementLevelEnum.REQUIREMENT_CHALLENGE_SAVE_250_FRIENDS))
        {
            return true;
        }
        return false;
    }
    public string getProgressTxt()
    {
        // Targets of 0 or 1 are yes/no goals and show no counter. Otherwise, 1200 progress toward
        // 2000 gives "(1200/2000)".
        if (valueToReach <= 1)
        {
            return string.Empty;
        }
        return "("+getCurrentValue()+"/"+valueToReach+")";
    }
    public bool isRank()
    {
        if (modelRank.isNull)
        {
            return false;
        }
        return true;
    }
    public bool isSatisfied()
    {
        // A requirement reporting isNull counts as met without reading any progress.
        if(isNull)
        {
            return true;
        }

        if (getCurrentValue() >= valueToReach)
        {
            return true;
        }
        return false;
    }

    public int getCurrentValue()
    {
        // The branches are tested in order and the first match wins. For
        // REQUIREMENT_GET_RANK_A_20, isBP is false and isRank is true, so the value is the
        // getNumRankEqualOrHigher count for RANK_A, which is then compared against 20.
        if(isBP())
        {
            return (int) MetaGameProgress.instance.metaPlayerProfile.bp;
        }
        else if(isRank())
        {
            return MetaGameProgress.instance.metaArcadeProgress.getNumRankEqualOrHigher(modelRank);
        }
        else if (isPlayChallenge())
        {
            return MetaGameProgress.instance.metaPlayerProfile.numChallengeCompleted;
        }
        else if(isSaveFriends())
        {
            return MetaGameProgress.instance.metaPlayerProfile.numChallengeFriendsRescued;
        }
        else if (this.isEquals(ModelRequirementLevelEnum.REQUIREMENT_CHALLENGE_DASH_1000) || this.isEquals(ModelRequirementLevelEnum.REQUIREMENT_CHALLENGE_DASH_2500))
        {
            return MetaGameProgress.instance.metaPlayerProfile.numChallengeDash;
        }
        else if (this.isEquals(ModelRequirementPartyEnum.REQUIREMENT_NO_DASH))
        {
            return boolToInt(MetaGameProgress.instance.metaPlayerProfile.hasCompleted1TrackWithoutDashing);
        }
        else if (this.isEquals(ModelRequirementPartyEnum.REQUIREMENT_FINISH_WITH_NO_DASH_RANK_S))
        {
            return boolToInt(MetaGameProgress.instance.metaPlayerProfile.hasFinishedRankSWithoutDash);
        }
        else if (this.isEquals(ModelRequirementPartyEnum.REQUIREMENT_OBTAIN_RANK_A_OR_MORE_ON_ALL_CHALLENGE))
        {
            return boolToInt(MetaGameProgress.instance.metaPlayerProfile.hasFinishedChallengeWithRankA);
        }
        else if (this.isEquals(ModelRequirementPartyEnum.REQUIREMENT_PLAYLIST_10))
        {
            return boolToInt(MetaGameProgress.instance.metaPlayerProfile.hasMadePlaylist10Songs);
        }
        else if (this.isEquals(ModelRequirementPartyEnum.REQUIREMENT_PLAYLIST_BOSS_RUN))
        {
            return boolToInt(MetaGameProgress.instance.metaPlayerProfile.hasMadePlaylistBossRun);
        }
        // Any requirement that matches no branch reports 0 progress.
        return 0;
    }

    internal bool isLast()
    {
        // True only for the entry created last in ModelRequirementPartyEnum, which as declared
        // there is REQUIREMENT_BEAT_EVERY_RANK_S.
        return this.isEquals(ModelRequirementPartyEnum.ALL[ModelRequirementPartyEnum.ALL.length - 1]);
    }

    private int boolToInt(bool b)
    {
        if(b)
        {
            return 1;
        }
        return 0;
    }
}
