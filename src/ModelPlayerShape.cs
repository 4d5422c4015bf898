/*
 * Customization model for a player shape that adds a frame number and a respawn animation to the
 * id, unlock level and index kept by the base class.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class ModelPlayerShape : ModelPlayerCustomization
{
    #region Data
    // Specific fields here
    public int frame;
    public ModelFlashAnimation respawnAnimId;
    #endregion

    #region Methods
    public ModelPlayerShape(string pId, int pLevelToUnlock, int pFrame, short pIndex, ModelFlashAnimation pRespawnAnimId) : base(pId, pLevelToUnlock, pIndex)
    {
        this.frame = pFrame;
        this.respawnAnimId = pRespawnAnimId;
    }
    #endregion
}
