/// <summary>
/// Holds the party requirements the same way: creation order gives each one its "requirementParty"
/// id and its position, and NULL answers failed lookups. Two builders share the id and duplicate
/// logic. create makes requirements that read profile flags, while createRank also stores a rank so
/// that ModelRequirement counts ranked results instead. The last entry declared is the one
/// ModelRequirement.isLast recognises, so adding entries after it changes that answer.
/// </summary>
internal class ModelRequirementPartyEnum
{
    public static VectorFlash<ModelRequirement> ALL = new VectorFlash<ModelRequirement>();
    public static ModelRequirement NULL = new ModelRequirement(string.Empty, TextFactory.NULL, 0, ModelAchievementEnum.NULL);

    /// <summary>
    /// Target 1 with a profile flag, so it is met once the flag is set. As the first entry created,
    /// its id is "requirementParty0".
    /// </summary>
    public static ModelRequirement REQUIREMENT_NO_DASH = create(TextFactory.REQUIREMENT_NO_DASH, 1, ModelAchievementEnum.ACH_PARTY_LVL_1);
    public static ModelRequirement REQUIREMENT_GET_RANK_B_10 = createRank(TextFactory.REQUIREMENT_GET_RANK_B, 10, ModelRankEnum.RANK_B, ModelAchievementEnum.ACH_PARTY_LVL_2);
    public static ModelRequirement REQUIREMENT_PLAYLIST_10 = create(TextFactory.REQUIREMENT_PLAYLIST_20, 1, ModelAchievementEnum.ACH_PARTY_LVL_3);
    public static ModelRequirement REQUIREMENT_GET_RANK_A_10 = createRank(TextFactory.REQUIREMENT_GET_RANK_A, 10, ModelRankEnum.RANK_A, ModelAchievementEnum.ACH_PARTY_LVL_4);
    public static ModelRequirement REQUIREMENT_PLAYLIST_BOSS_RUN = create(TextFactory.REQUIREMENT_PLAYLIST_BOSS_RUN, 1, ModelAchievementEnum.ACH_PARTY_LVL_5);
    public static ModelRequirement REQUIREMENT_GET_RANK_A_20 = createRank(TextFactory.REQUIREMENT_GET_RANK_A, 20, ModelRankEnum.RANK_A, ModelAchievementEnum.ACH_PARTY_LVL_6);
    public static ModelRequirement REQUIREMENT_OBTAIN_RANK_A_OR_MORE_ON_ALL_CHALLENGE = create(TextFactory.REQUIREMENT_BEAT_CHALLENGE_RANK_A, 1, ModelAchievementEnum.ACH_PARTY_LVL_7);
    public static ModelRequirement REQUIREMENT_FINISH_WITH_NO_DASH_RANK_S = create(TextFactory.REQUIREMENT_FINISH_WITH_RANK_S_AND_NO_DASH, 1, ModelAchievementEnum.ACH_PARTY_LVL_8);
    public static ModelRequirement REQUIREMENT_GET_RANK_S_15 = createRank(TextFactory.REQUIREMENT_GET_RANK_S, 15, ModelRankEnum.RANK_S, ModelAchievementEnum.ACH_PARTY_LVL_9);

    /// <summary>
    /// Linked to no achievement. Its target of 34 is compared with the RANK_S count. Being declared
    /// last, it is the entry isLast reports, with id "requirementParty9".
    /// </summary>
    public static ModelRequirement REQUIREMENT_BEAT_EVERY_RANK_S = createRank(TextFactory.REQUIREMENT_GET_RANK_S_EVERY_LEVEL, 34, ModelRankEnum.RANK_S, ModelAchievementEnum.NULL);

    public static ModelRequirement create(TextInstance txt, int valueToReach, ModelAchievement linkedAchievement)
    {
        // The count is read before the push, so the id matches the entry's position in ALL.
        string id = "requirementParty" + ALL.Length;
        ModelRequirement module = new ModelRequirement(id, txt, valueToReach, linkedAchievement);

        // A duplicate only logs an error and is still added, and getFromId keeps finding the first
        // entry with that id.
        if (!(getFromId(id).isNull))
        {
            UnityEngine.Debug.LogError("Duplicate ID!");
        }

        ALL.push(module);
        return module;
    }

    public static ModelRequirement createRank(TextInstance txt, int valueToReach, ModelRank modelRank, ModelAchievement linkedAchievement)
    {
        string id = "requirementParty" + ALL.Length;
        ModelRequirement module = new ModelRequirement(id, txt, valueToReach, linkedAchievement);
        // Without this, isRank stays false and getCurrentValue falls through every branch,
        // returning 0 for these entries.
        module.modelRank = modelRank;

        if (!(getFromId(id).isNull))
        {
            UnityEngine.Debug.LogError("Duplicate ID!");
        }

        ALL.push(module);
        return module;
    }

    public static ModelRequirement getFromId(string id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelRequirement model = ALL[i];
            if (id == model.id)
            {
                return model;
            }
        }
        return NULL;
    }

    /// <summary>
    /// Position lookup with bounds checks: an index below 0 or at getNum() or above returns NULL.
    /// </summary>
    public static ModelRequirement getFromIndex(int index)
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

    /// <summary>
    /// Returns 10 with the entries declared here; NULL is not in ALL.
    /// </summary>
    public static int getNum()
    {
        return ALL.length;
    }
}
