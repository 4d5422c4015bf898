/// <summary>
/// Registry of play types. Each constant is built through create, which appends it to ALL in
/// declaration order. Lookups scan ALL by id or index and return NULL when nothing matches; NULL is
/// built directly and is never pushed into ALL.
/// </summary>
internal class ModelArcadeGamePlayTypeEnum
{
    /// <summary>
    /// Must stay above the create calls: static initializers run in textual order, and create
    /// pushes into this list.
    /// </summary>
    public static VectorFlash<ModelArcadeGamePlayType> ALL = new VectorFlash<ModelArcadeGamePlayType>();



    //ERROR DO NOT USE
    public static ModelArcadeGamePlayType NULL = new ModelArcadeGamePlayType(string.Empty);

    public static ModelArcadeGamePlayType CHALLENGE_LOCAL = create("challengeLocal");
    public static ModelArcadeGamePlayType CHALLENGE_ONLINE = create("challengeOnline");
    public static ModelArcadeGamePlayType CHALLENGE_FRIENDS_PRIVATE = create("challengeFriendsPrivate");
    public static ModelArcadeGamePlayType CHALLENGE_COMMUNITY = create("challengeCommunity");
    public static ModelArcadeGamePlayType CHALLENGE_LOCAL_WIRELESS = create("challengeLocalWireless");
    public static ModelArcadeGamePlayType PLAYLIST = create("playList");
    public static ModelArcadeGamePlayType PARTY_MODE = create("partyMode");
    public static ModelArcadeGamePlayType STORY_MODE = create("storyMode");

    public ModelArcadeGamePlayTypeEnum()
    {
    }

    /// <summary>
    /// A duplicate id is only logged; the model is still pushed, and getFromId keeps returning the
    /// first one.
    /// </summary>
    public static ModelArcadeGamePlayType create(string id)
    {
        ModelArcadeGamePlayType model = new ModelArcadeGamePlayType(id);
        if (!ModelArcadeGamePlayTypeEnum.getFromId(id).isNull)
        {
            UnityEngine.Debug.LogError("Duplicate ID!");
        }
        ALL.push(model);
        return model;
    }

    //========================================================
    //FCTS
    //========================================================
    public static ModelArcadeGamePlayType getFromId(string id)
    {
        // Linear scan with exact string comparison; the first match wins.
        for (int i = 0; i < ALL.length; i++)
        {
            ModelArcadeGamePlayType model = ALL[i];
            if (id == model.id)
            {
                return model;
            }
        }

        return NULL;

    }

    /// <summary>
    /// Index follows declaration order, so 0 is CHALLENGE_LOCAL and 7 is STORY_MODE; anything
    /// outside that range returns NULL.
    /// </summary>
    public static ModelArcadeGamePlayType getFromIndex(int index)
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
