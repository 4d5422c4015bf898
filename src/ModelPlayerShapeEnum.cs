/*
 * Holds the player shape choices as static fields, each pushed into ALL by create in declaration
 * order, and offers lookups over them. ALL is declared first because static initializers run top
 * to bottom. NULL is constructed directly, stays out of ALL and is returned by any failed lookup.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class ModelPlayerShapeEnum
{
    #region Data
    public static VectorFlash<ModelPlayerShape> ALL = new VectorFlash<ModelPlayerShape>();
    public static ModelPlayerShape NULL = new ModelPlayerShape(string.Empty, 0, -1, -1, ModelFlashAnimationEnum.NULL);

    public static ModelPlayerShape SHAPE_SQUARE = create("shape_Square", 0, 1, 1, ModelFlashAnimationEnum.HERO_RESPAWN1_ANIM);
    public static ModelPlayerShape SHAPE_TRIANGLE = create("shape_Triangle", 0, 2, 2, ModelFlashAnimationEnum.HERO_RESPAWN2_ANIM);
    public static ModelPlayerShape SHAPE_PENTAGONE = create("shape_Pentagone", 0, 3, 3, ModelFlashAnimationEnum.HERO_RESPAWN3_ANIM);
    public static ModelPlayerShape SHAPE_CIRCLE = create("shape_Circle", 0, 4, 4, ModelFlashAnimationEnum.HERO_RESPAWN4_ANIM);
    public static ModelPlayerShape SHAPE_STAR = create("shape_Star", 2, 5, 5, ModelFlashAnimationEnum.HERO_RESPAWN_STAR);
    public static ModelPlayerShape SHAPE_CROSS = create("shape_Cross", 5, 6, 6, ModelFlashAnimationEnum.HERO_RESPAWN_CROSS);
    #endregion
    #region Methods
    /// <summary>
    /// Every entry declared here passes the same number as frame and index, so SHAPE_STAR has frame
    /// 5 and index 5. Its unlock level of 2 goes to the base class.
    /// </summary>
    public static ModelPlayerShape create(string id, int pLevelToUnlock, int frame, short pIndex, ModelFlashAnimation respawnAnimId)
    {
        ModelPlayerShape modelBF = new ModelPlayerShape(id, pLevelToUnlock, frame, pIndex, respawnAnimId);
       
        ALL.push(modelBF);
        return modelBF;
    }
    public static ModelPlayerShape getFromId(string id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerShape model = ALL[i];
            if (id == model.id)
            {
                return model;
            }
        }
        return NULL;
    }

    /// <summary>
    /// Compares each entry's index field, not its position: getFromIndex(5) gives SHAPE_STAR, and
    /// getFromIndex(0) gives NULL.
    /// </summary>
    public static ModelPlayerShape getFromIndex(int index)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerShape model = ALL[i];
            if (index == model.index)
            {
                return model;
            }
        }
        return NULL;
    }

    /// <summary>
    /// Gives the position in ALL of the first entry with the same id, one below its index field
    /// here (SHAPE_CROSS: index 6, position 5). It returns -1 when no entry matches, as for NULL's
    /// empty id.
    /// </summary>
    public static int GetIndexFromModel(ModelPlayerShape pModelPlayerShape)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerShape model = ALL[i];
            if (pModelPlayerShape.id == model.id)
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
