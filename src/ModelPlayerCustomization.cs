/*
 * Base for unlockable player cosmetics, holding an id, the level required to unlock it and a short
 * index; the firework type extends it.
 */
using UnityEngine;

public class ModelPlayerCustomization : ModelBase {
    public int levelToUnlock;
    public short index;
    
    public ModelPlayerCustomization(string pId, int pLevelToUnlock, short pIndex) : base(pId) {
        this.levelToUnlock = pLevelToUnlock;
        this.index = pIndex;
    }

    public bool IsUnlocked(){
        return false;
    }
}
