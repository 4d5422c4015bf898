/// <summary>
/// Player kind model identified only by its id string. The three checks compare that id with the
/// shared instances in ModelPlayerTypeEnum, so any instance whose id is "Local" counts as local.
/// getRewardType maps local and online to their reward types, and any other id, "None" included, to
/// the reward NULL.
/// </summary>
public class ModelPlayerType : ModelBase
{
    public ModelPlayerType(string pId) : base(pId)
    {
    }
    public bool isLocal()
    {
        return id == ModelPlayerTypeEnum.LOCAL.id;
    }
    public bool isOnline()
    {
        return id == ModelPlayerTypeEnum.ONLINE.id;
    }
    public bool isNone()
    {
        return id == ModelPlayerTypeEnum.NONE.id;
    }

    internal ModelPlayerRewardType getRewardType()
    {
        if (isLocal())
        {
            return ModelPlayerRewardTypeEnum.LOCAL_PLAYER;
        }
        else if (isOnline())
        {
            return ModelPlayerRewardTypeEnum.ONLINE_PLAYER;
        }

        return ModelPlayerRewardTypeEnum.NULL;
    }
}

public class ModelPlayerTypeEnum
{
    public static ModelPlayerType NONE = new ModelPlayerType("None");
    public static ModelPlayerType LOCAL = new ModelPlayerType("Local");
    public static ModelPlayerType ONLINE = new ModelPlayerType("Online");
}
