/// <summary>
/// Holds the level requirements in a static list whose ids come from creation order, and offers
/// lookups by id and by position. Static initializers run top to bottom, so ALL exists before the
/// entries push into it, and each entry's id carries its position: REQUIREMENT_CHALLENGE_DASH_1000
/// is "requirementLevel0" and REQUIREMENT_BP_25000 is "requirementLevel9". NULL is built directly,
/// stays out of ALL and is what failed lookups return.
/// </summary>
public class ModelRequirementLevelEnum
{
    public static VectorFlash<ModelRequirement> ALL = new VectorFlash<ModelRequirement>();
    public static ModelRequirement NULL = new ModelRequirement(string.Empty, TextFactory.NULL, 0, ModelAchievementEnum.NULL);

    public static ModelRequirement REQUIREMENT_CHALLENGE_DASH_1000 = create(TextFactory.REQUIREMENT_DASH, 1000, ModelAchievementEnum.ACH_LEVEL_EXTRA_1);
    public static ModelRequirement REQUIREMENT_CHALLENGE_DASH_2500 = create(TextFactory.REQUIREMENT_DASH, 2500, ModelAchievementEnum.ACH_LEVEL_EXTRA_2);
    public static ModelRequirement REQUIREMENT_CHALLENGE_SAVE_50_FRIENDS = create(TextFactory.REQUIREMENT_SAVE_FRIENDS, 50, ModelAchievementEnum.ACH_LEVEL_EXTRA_3);
    public static ModelRequirement REQUIREMENT_CHALLENGE_SAVE_250_FRIENDS = create(TextFactory.REQUIREMENT_SAVE_FRIENDS, 250, ModelAchievementEnum.ACH_LEVEL_EXTRA_4);
    public static ModelRequirement REQUIREMENT_PLAY_CHALLENGE_25 = create(TextFactory.REQUIREMENT_PLAY_CHALLENGES, 25, ModelAchievementEnum.ACH_LEVEL_EXTRA_5);
    public static ModelRequirement REQUIREMENT_PLAY_CHALLENGE_50 = create(TextFactory.REQUIREMENT_PLAY_CHALLENGES, 50, ModelAchievementEnum.ACH_LEVEL_EXTRA_6);
    public static ModelRequirement REQUIREMENT_PLAY_CHALLENGE_100 = create(TextFactory.REQUIREMENT_PLAY_CHALLENGES, 100, ModelAchievementEnum.ACH_LEVEL_EXTRA_7);

    public static ModelRequirement REQUIREMENT_BP_2000 = create(TextFactory.OBTAIN_BP, 2000, ModelAchievementEnum.ACH_LEVEL_EXTRA_8);
    public static ModelRequirement REQUIREMENT_BP_7500 = create(TextFactory.OBTAIN_BP, 7500, ModelAchievementEnum.ACH_LEVEL_EXTRA_9);
    public static ModelRequirement REQUIREMENT_BP_25000 = create(TextFactory.OBTAIN_BP, 25000, ModelAchievementEnum.ACH_LEVEL_EXTRA_10);

    /// <summary>
    /// Unlike ModelRequirementPartyEnum, there is no rank variant, so every level requirement reads
    /// its progress from profile counters.
    /// </summary>
    public static ModelRequirement create(TextInstance txt, int valueToReach, ModelAchievement linkedAchievement)
    {
        // The id is built before the push, so it equals the new entry's position. Inserting or
        // reordering declarations shifts the ids of every later entry.
        string id = "requirementLevel" + ALL.Length;
        ModelRequirement module = new ModelRequirement(id, txt,valueToReach, linkedAchievement);

        // A clash only logs an error. The entry is still pushed, and getFromId would go on
        // returning the earlier one.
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
    /// This is a position lookup, unlike the index-field lookups of the customization enums. 0
    /// gives the first entry, and any index outside 0 to getNum() - 1 gives NULL instead of
    /// throwing.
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
    /// Returns 10 with the entries declared here; NULL is not counted.
    /// </summary>
    public static int getNum()
    {
        return ALL.length;
    }
}
