/// <summary>
/// Registry of the three reward types. create adds each to ALL in declaration order, and lookups by
/// id or index return NULL when nothing matches.
/// </summary>
internal class ModelPlayerRewardTypeEnum
{
    /// <summary>
    /// Declared before the constants because static initializers run in textual order and create
    /// pushes into this list.
    /// </summary>
    public static VectorFlash<ModelPlayerRewardType> ALL = new VectorFlash<ModelPlayerRewardType>();



    //ERROR DO NOT USE
    public static ModelPlayerRewardType NULL = new ModelPlayerRewardType(string.Empty);

    public static ModelPlayerRewardType LOCAL_PLAYER_GUEST = create("localPlayerGuest");
    public static ModelPlayerRewardType LOCAL_PLAYER = create("localPlayer");
    public static ModelPlayerRewardType ONLINE_PLAYER = create("onlinePlayer");


    public ModelPlayerRewardTypeEnum()
    {
    }

    /// <summary>
    /// A duplicate id is only logged and still added; getFromId returns the first.
    /// </summary>
    public static ModelPlayerRewardType create(string id)
    {
        ModelPlayerRewardType model = new ModelPlayerRewardType(id);
        if (!ModelPlayerRewardTypeEnum.getFromId(id).isNull)
        {
            UnityEngine.Debug.LogError("Duplicate ID!");
        }
        ALL.push(model);
        return model;
    }

    //========================================================
    //FCTS
    //========================================================
    public static ModelPlayerRewardType getFromId(string id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerRewardType model = ALL[i];
            if (id == model.id)
            {
                return model;
            }
        }

        return NULL;

    }

    /// <summary>
    /// Index follows declaration order: 0 local guest, 1 local player, 2 online player.
    /// </summary>
    public static ModelPlayerRewardType getFromIndex(int index)
    {
        if (index >= ALL.Length)
        {
            return NULL;
        }
        if (index < 0)
        {
            return NULL;
        }
        return ALL[index];
    }

    public static int getNum()
    {
        return ALL.length;
    }
}
