/*
 * Holds the player trail choices as static fields, each pushed into ALL by create in declaration
 * order, and offers lookups by id, by index field and back to position. ALL is declared before the
 * entries because static initializers run top to bottom. NULL is built with its constructor, is
 * never in ALL and is returned when a lookup fails.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class ModelPlayerTrailEnum
{
    #region Data
    public static VectorFlash<ModelPlayerTrail> ALL = new VectorFlash<ModelPlayerTrail>();
    public static ModelPlayerTrail NULL = new ModelPlayerTrail(string.Empty, 0, -1, ModelFlashAnimationEnum.NULL);

    public static ModelPlayerTrail PLAYER_TRAIL_1 = create("trail_Square", 0, 1, ModelFlashAnimationEnum.HERO_PARTICULE_SQUARE);
    public static ModelPlayerTrail PLAYER_TRAIL_2 = create("trail_Triangle", 0, 2, ModelFlashAnimationEnum.HERO_PARTICULE_TRIANGLE);
    public static ModelPlayerTrail PLAYER_TRAIL_3 = create("trail_Pentagone", 0, 3, ModelFlashAnimationEnum.HERO_PARTICULE_PENTAGONE);
    public static ModelPlayerTrail PLAYER_TRAIL_4 = create("trail_Circle", 0, 4, ModelFlashAnimationEnum.HERO_PARTICULE_CIRCLE);
    public static ModelPlayerTrail PLAYER_TRAIL_SNOWFLAKE = create("trail_SnowFlake", 3, 5, ModelFlashAnimationEnum.HERO_PARTICULE_SNOWFLAKE);
    public static ModelPlayerTrail PLAYER_TRAIL_X = create("trail_X", 6, 6, ModelFlashAnimationEnum.HERO_PARTICULE_X);

    #endregion
    #region Methods
    /// <summary>
    /// The argument order here is id, unlock level, index, then animation; there is no frame
    /// argument, unlike the shape and texture builders.
    /// </summary>
    public static ModelPlayerTrail create(string pId, int pLevelToUnlock, short pIndex, ModelFlashAnimation i_ParticuleAnimID)
    {
        ModelPlayerTrail modelBF = new ModelPlayerTrail(pId, pLevelToUnlock, pIndex, i_ParticuleAnimID);
        ALL.push(modelBF);
        return modelBF;
    }

    /// <summary>
    /// Linear scan that returns the first entry with an equal id string, or NULL.
    /// </summary>
    public static ModelPlayerTrail getFromId(string id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerTrail model = ALL[i];
            if (id == model.id)
            {
                return model;
            }
        }
        return NULL;
    }

    /// <summary>
    /// Searches the index field, not the position in ALL: getFromIndex(6) gives PLAYER_TRAIL_X, and
    /// getFromIndex(0) gives NULL.
    /// </summary>
    public static ModelPlayerTrail getFromIndex(int index)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerTrail model = ALL[i];
            if (index == model.index)
            {
                return model;
            }
        }
        return NULL;
    }

    /// <summary>
    /// Returns the position in ALL of the first entry with a matching id, which is index minus one
    /// for the entries here (PLAYER_TRAIL_SNOWFLAKE: index 5, position 4). It returns -1 when none
    /// matches.
    /// </summary>
    public static int GetIndexFromModel(ModelPlayerTrail pModelPlayerTrail)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerTrail model = ALL[i];
            if (pModelPlayerTrail.id == model.id)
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
