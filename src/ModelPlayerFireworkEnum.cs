/*
 * Holds the fixed set of player firework choices as static fields and offers lookups over them.
 * Each entry is built through create, which pushes it into ALL. Static initializers run top to
 * bottom, so ALL must be declared before NULL and the entries, and entries sit in ALL in
 * declaration order. NULL is built with its constructor directly, so it is never in ALL; it is
 * what a failed lookup returns and what getDefault gives.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class ModelPlayerFireworkEnum
{
    #region Data
    public static VectorFlash<ModelPlayerFirework> ALL = new VectorFlash<ModelPlayerFirework>();
    public static ModelPlayerFirework NULL = new ModelPlayerFirework(string.Empty, 0, -1, ModelFlashAnimationEnum.NULL);
    /// <summary>
    /// The arguments are id, unlock level, the index field that getFromIndex matches, and the
    /// animation. This entry has index 1 but sits at position 0 in ALL.
    /// </summary>
    public static ModelPlayerFirework PLAYER_FIREWORK_1 = create("firework_Smiley", 0, 1, ModelFlashAnimationEnum.FX_HERO_FIREWORK_SMILEY);
    public static ModelPlayerFirework PLAYER_FIREWORK_2 = create("firework_Heart", 0, 2, ModelFlashAnimationEnum.FX_HERO_FIREWORK_HEART);
    public static ModelPlayerFirework PLAYER_FIREWORK_3 = create("firework_Sun", 0, 3, ModelFlashAnimationEnum.FX_HERO_FIREWORK_SUN);
    public static ModelPlayerFirework PLAYER_FIREWORK_4 = create("firework_Rainbow", 0, 4, ModelFlashAnimationEnum.FX_HERO_FIREWORK_RAINBOW);
    public static ModelPlayerFirework FIREWORK_SKULL = create("firework_Skull", 4, 5, ModelFlashAnimationEnum.FX_HERO_FIREWORK_SKULL);
    public static ModelPlayerFirework FIREWORK_SNOWMAN = create("firework_Snowman", 7, 6, ModelFlashAnimationEnum.FX_HERO_FIREWORK_SNOWMAN);
    #endregion

    #region Methods
    public static ModelPlayerFirework create(string id, int pLevelToUnlock, short pIndex, ModelFlashAnimation i_FireworkAnimId)
    {
        ModelPlayerFirework model = new ModelPlayerFirework(id, pLevelToUnlock, pIndex, i_FireworkAnimId);
        ALL.push(model);
        return model;
    }

    /// <summary>
    /// Linear scan that returns the first entry whose id equals the argument; == on strings
    /// compares their contents.
    /// </summary>
    public static ModelPlayerFirework getFromId(string id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerFirework model = ALL[i];
            if (id == model.id)
            {
                return model;
            }
        }
        return NULL;
    }

    /// <summary>
    /// Matches the model's index field, not its position in ALL. getFromIndex(1) returns
    /// PLAYER_FIREWORK_1, and getFromIndex(0) returns NULL because no entry has index 0.
    /// </summary>
    public static ModelPlayerFirework getFromIndex(int index)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerFirework model = ALL[i];
            if (index == model.index)
            {
                return model;
            }
        }
        return NULL;
    }

    public static ModelPlayerFirework getDefault()
    {
        return NULL;
    }
    /// <summary>
    /// Returns a position in ALL, found by id, which here is one less than the index field:
    /// FIREWORK_SKULL has index 5 and position 4. It returns -1 when nothing matches, including for
    /// NULL, since no entry has an empty id.
    /// </summary>
    public static int GetIndexFromModel(ModelPlayerFirework pModelPlayerFirework)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerFirework model = ALL[i];
            if (pModelPlayerFirework.id == model.id)
            {
                return i;
            }
        }
        return -1;
    }
    #endregion

    #region New Hero Feature
    public static void CheckNewUnlock(int i_CurrentLevel)
    {

    }
    #endregion
}
