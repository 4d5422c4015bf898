/*
 * Customization model for a player texture that adds only a frame number to the base id, unlock
 * level and index.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class ModelPlayerTexture : ModelPlayerCustomization
{
    #region Data
    // Specific fields here
    public int frame;
    #endregion

    #region Methods
    public ModelPlayerTexture(string pId, int pLevelToUnlock, int pFrame, short pIndex) : base(pId, pLevelToUnlock, pIndex)
    {
        this.frame = pFrame;
    }
    #endregion
}
