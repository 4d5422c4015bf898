/*
 * Holds the four player textures as static fields that create pushes into ALL in declaration
 * order, with lookups by id and by index field. NULL is constructed directly and stays out of ALL,
 * and it answers failed lookups.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class ModelPlayerTextureEnum
{
    #region Data
    public static VectorFlash<ModelPlayerTexture> ALL = new VectorFlash<ModelPlayerTexture>();
    public static ModelPlayerTexture NULL = new ModelPlayerTexture(string.Empty, 0, -1, -1);

    public static ModelPlayerTexture PLAYER_TEXTURE_1 = create("playerTexture1", 0, 1, 1);
    public static ModelPlayerTexture PLAYER_TEXTURE_2 = create("playerTexture2", 0, 2, 2);
    public static ModelPlayerTexture PLAYER_TEXTURE_3 = create("playerTexture3", 0, 3, 3);
    public static ModelPlayerTexture PLAYER_TEXTURE_4 = create("playerTexture4", 0, 4, 4);
    #endregion

    #region Methods
    public static ModelPlayerTexture create(string id, int pLevelToUnlock, int frame, short pIndex)
    {
        ModelPlayerTexture modelPT = new ModelPlayerTexture(id, pLevelToUnlock, frame, pIndex);
        ALL.push(modelPT);
        return modelPT;
    }

    /// <summary>
    /// Unlike the lookups, this falls back to the first real texture rather than NULL, so callers
    /// get an entry that is in ALL.
    /// </summary>
    public static ModelPlayerTexture getDefault()
    {
        return PLAYER_TEXTURE_1;
    }

    public static ModelPlayerTexture getFromId(string id)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerTexture model = ALL[i];
            if (id == model.id)
            {
                return model;
            }
        }
        return NULL;
    }

    /// <summary>
    /// Matches the index field, not the position: getFromIndex(1) gives PLAYER_TEXTURE_1, and
    /// getFromIndex(0) or getFromIndex(5) gives NULL.
    /// </summary>
    public static ModelPlayerTexture getFromIndex(int index)
    {
        for (int i = 0; i < ALL.length; i++)
        {
            ModelPlayerTexture model = ALL[i];
            if (index == model.index)
            {
                return model;
            }
        }
        return NULL;
    }


    #endregion
}
