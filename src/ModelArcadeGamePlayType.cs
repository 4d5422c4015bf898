/// <summary>
/// Play-type value that answers mode questions by comparing itself with the
/// ModelArcadeGamePlayTypeEnum constants. Online covers the community, private-friends,
/// local-wireless and online challenges, and challenge is that same set plus CHALLENGE_LOCAL.
/// </summary>
public class ModelArcadeGamePlayType : ModelBase
{
    public ModelArcadeGamePlayType(string pId)
        : base(pId)
    {
    }

    /// <summary>
    /// Each check returns on its first match; any other type, NULL included, is not online.
    /// </summary>
    public bool isOnline()
    {
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.CHALLENGE_COMMUNITY))
        {
            return true;
        }
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.CHALLENGE_FRIENDS_PRIVATE))
        {
            return true;
        }
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.CHALLENGE_LOCAL_WIRELESS))
        {
            return true;
        }
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.CHALLENGE_ONLINE))
        {
            return true;
        }

        return false;
    }

    public bool isPartyMode()
    {
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.PARTY_MODE))
        {
            return true;
        }
        return false;
    }

    public bool isPlaylist()
    {
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.PLAYLIST))
        {
            return true;
        }
        return false;
    }

    public bool isFriends()
    {
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.CHALLENGE_FRIENDS_PRIVATE))
        {
            return true;
        }
        return false;
    }

    public bool isLocalWireless()
    {
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.CHALLENGE_LOCAL_WIRELESS))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same as isOnline plus CHALLENGE_LOCAL, which is a challenge but not online.
    /// </summary>
    public bool isChallenge()
    {
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.CHALLENGE_COMMUNITY))
        {
            return true;
        }
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.CHALLENGE_FRIENDS_PRIVATE))
        {
            return true;
        }
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.CHALLENGE_LOCAL))
        {
            return true;
        }
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.CHALLENGE_LOCAL_WIRELESS))
        {
            return true;
        }
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.CHALLENGE_ONLINE))
        {
            return true;
        }
        return false;
    }

    public bool isGlobalMatchMaking()
    {
         if (base.isEquals(ModelArcadeGamePlayTypeEnum.CHALLENGE_ONLINE))
         {
             return true;
         }
         return false;
     }

    /// <summary>
    /// Same answer as isOnline for every play type.
    /// </summary>
    internal bool hasToGiveBPOfClientPlayerOnly()
    {
        return isOnline();
    }

    internal bool isStoryMode()
    {
        if (base.isEquals(ModelArcadeGamePlayTypeEnum.STORY_MODE))
        {
            return true;
        }
        return false;
    }
}
