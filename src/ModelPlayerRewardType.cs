
/// <summary>
/// Reward type that decides where a player's BP go: a local guest credits bank and account, a local
/// player the account only, and NULL neither. isOnline and isLocalGuest gate ribbon awards in
/// MetaBeatPointsResultPlayer.
/// </summary>
public class ModelPlayerRewardType : ModelBase
{
    public ModelPlayerRewardType(string pId)
        : base(pId)
    {
    }

    public bool hasToApplyBPToBankAndAccount()
    {
        if (base.isNull)
        {
            return false;
        }
        return base.isEquals(ModelPlayerRewardTypeEnum.LOCAL_PLAYER_GUEST);
    }

    public bool hasToApplyBPToAccountOnly()
    {
        if (base.isNull)
        {
            return false;
        }
        return base.isEquals(ModelPlayerRewardTypeEnum.LOCAL_PLAYER);
    }

    internal bool isLocalGuest()
    {
        return base.isEquals(ModelPlayerRewardTypeEnum.LOCAL_PLAYER_GUEST);
    }

    internal bool isOnline()
    {
        return base.isEquals(ModelPlayerRewardTypeEnum.ONLINE_PLAYER);
    }
}
