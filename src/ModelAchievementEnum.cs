/// <summary>
/// Registry of every achievement. Each entry is built through create so it lands in ALL in
/// declaration order.
/// </summary>
public class ModelAchievementEnum
{
    public static VectorFlash<ModelAchievement> ALL = new VectorFlash<ModelAchievement>();
    public ModelAchievementEnum()
    {
    
    }

    /// <summary>
    /// Builds an achievement and appends it to ALL; calling it again with the same id adds a second
    /// entry.
    /// </summary>
    public static ModelAchievement create(string pId, byte pRibbonId)
    {
        ModelAchievement lNewModel = new ModelAchievement(pId, pRibbonId);
        ALL.push(lNewModel);
        return lNewModel;
    }
    /// <summary>
    /// NULL is built directly, not through create, so it never appears in ALL.
    /// </summary>
    public static ModelAchievement NULL = new ModelAchievement(string.Empty, 0);

    /// <summary>
    /// These static fields run top to bottom after ALL, so ALL holds story, party and extra entries
    /// in this order with ribbon ids 1 through 26.
    /// </summary>
    public static ModelAchievement ACH_STORY_0 = create("ACH_STORY_0", 1);
    public static ModelAchievement ACH_STORY_1 = create("ACH_STORY_1", 2);
    public static ModelAchievement ACH_STORY_2 = create("ACH_STORY_2", 3);
    public static ModelAchievement ACH_STORY_3 = create("ACH_STORY_3", 4);
    public static ModelAchievement ACH_STORY_4 = create("ACH_STORY_4", 5);
    public static ModelAchievement ACH_STORY_5 = create("ACH_STORY_5", 6);
    public static ModelAchievement ACH_STORY_6 = create("ACH_STORY_6", 7);

    public static ModelAchievement ACH_PARTY_LVL_1 = create("ACH_PARTY_LVL_1", 8);
    public static ModelAchievement ACH_PARTY_LVL_2 = create("ACH_PARTY_LVL_2", 9);
    public static ModelAchievement ACH_PARTY_LVL_3 = create("ACH_PARTY_LVL_3", 10);
    public static ModelAchievement ACH_PARTY_LVL_4 = create("ACH_PARTY_LVL_4", 11);
    public static ModelAchievement ACH_PARTY_LVL_5 = create("ACH_PARTY_LVL_5", 12);
    public static ModelAchievement ACH_PARTY_LVL_6 = create("ACH_PARTY_LVL_6", 13);
    public static ModelAchievement ACH_PARTY_LVL_7 = create("ACH_PARTY_LVL_7", 14);
    public static ModelAchievement ACH_PARTY_LVL_8 = create("ACH_PARTY_LVL_8", 15);
    public static ModelAchievement ACH_PARTY_LVL_9 = create("ACH_PARTY_LVL_9", 16);

    public static ModelAchievement ACH_LEVEL_EXTRA_1 = create("ACH_LEVEL_EXTRA_1", 17);
    public static ModelAchievement ACH_LEVEL_EXTRA_2 = create("ACH_LEVEL_EXTRA_2", 18);
    public static ModelAchievement ACH_LEVEL_EXTRA_3 = create("ACH_LEVEL_EXTRA_3", 19);
    public static ModelAchievement ACH_LEVEL_EXTRA_4 = create("ACH_LEVEL_EXTRA_4", 20);
    public static ModelAchievement ACH_LEVEL_EXTRA_5 = create("ACH_LEVEL_EXTRA_5", 21);
    public static ModelAchievement ACH_LEVEL_EXTRA_6 = create("ACH_LEVEL_EXTRA_6", 22);
    public static ModelAchievement ACH_LEVEL_EXTRA_7 = create("ACH_LEVEL_EXTRA_7", 23);
    public static ModelAchievement ACH_LEVEL_EXTRA_8 = create("ACH_LEVEL_EXTRA_8", 24);
    public static ModelAchievement ACH_LEVEL_EXTRA_9 = create("ACH_LEVEL_EXTRA_9", 25);
    public static ModelAchievement ACH_LEVEL_EXTRA_10 = create("ACH_LEVEL_EXTRA_10", 26);
}
