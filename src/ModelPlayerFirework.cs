/// <summary>
/// A player customization that also carries the flash animation used for its firework.
/// </summary>
public class ModelPlayerFirework : ModelPlayerCustomization {
    public ModelFlashAnimation fireworkAnimId;

    public ModelPlayerFirework(string pId, int pLevelToUnlock, short pIndex, ModelFlashAnimation i_FireworkAnimId) : base(pId, pLevelToUnlock, pIndex) {
        this.fireworkAnimId = i_FireworkAnimId;
    }
}
