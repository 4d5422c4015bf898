/*
 * Customization model for a player trail that adds the particle animation to the base id, unlock
 * level and index.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class ModelPlayerTrail : ModelPlayerCustomization
{
    #region Data
    // Specific fields here
    public ModelFlashAnimation particuleAnim;
    #endregion

    #region Methods
    public ModelPlayerTrail(string pId, int pLevelToUnlock, short pIndex, ModelFlashAnimation i_ParticuleAnimID) : base(pId, pLevelToUnlock, pIndex)
    {
        this.particuleAnim = i_ParticuleAnimID;
    }
    #endregion
}
