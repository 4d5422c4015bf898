/// <summary>
/// Describes one input action: an id held by ModelBase, the localized text used as its name,
/// whether it may be held down, and player 1's default keyboard keys, which MetaControlAction loads
/// as its starting bindings.
/// </summary>
public class ModelControlAction : ModelBase
{
    public TextInstance actionTxtId;

    public bool canBeHoldDown;

    public ModelControlAction(string pId, TextInstance pActionTxtId, bool pCanBeHoldDown) : base(pId)
    {
        this.actionTxtId = pActionTxtId;
        this.canBeHoldDown = pCanBeHoldDown;
    }

    public string getActionName()
    {
        return this.actionTxtId.getText();
    }

    internal VectorFlash<int> getDefaultPlayer1Key()
    {
        // Compares against each known action in turn and returns a new vector. Directions get
        // their key sets from KeyManager; UI_START, UI_NEXT, UI_CONFIRM and DASH share UI_OK, and
        // UI_BACK has its own set. Any action not listed gets an empty vector.
        if (base.isEquals(ModelControlActionEnum.LEFT))
        {
            return new VectorFlash<int>(KeyManager.LEFT_AND_A);
        }
        if (base.isEquals(ModelControlActionEnum.RIGHT))
        {
            return new VectorFlash<int>(KeyManager.RIGHT_AND_D);
        }
        if (base.isEquals(ModelControlActionEnum.UP))
        {
            return new VectorFlash<int>(KeyManager.UP_AND_W);
        }
        if (base.isEquals(ModelControlActionEnum.DOWN))
        {
            return new VectorFlash<int>(KeyManager.DOWN_AND_S);
        }
        if (base.isEquals(ModelControlActionEnum.UI_START))
        {
            return new VectorFlash<int>(KeyManager.UI_OK);
        }
        if (base.isEquals(ModelControlActionEnum.UI_NEXT))
        {
            return new VectorFlash<int>(KeyManager.UI_OK);
        }
        if (base.isEquals(ModelControlActionEnum.UI_BACK))
        {
            return new VectorFlash<int>(KeyManager.UI_BACK);
        }
        if (base.isEquals(ModelControlActionEnum.UI_CONFIRM))
        {
            return new VectorFlash<int>(KeyManager.UI_OK);
        }
        if (base.isEquals(ModelControlActionEnum.DASH))
        {
            return new VectorFlash<int>(KeyManager.UI_OK);
        }
        if (base.isEquals(ModelControlActionEnum.UI_ADD_REMOVE_SONG_PLAYLIST))
        {
            // The playlist action is bound to Q alone.
            VectorFlash<int> keys = new VectorFlash<int>();
            keys.push(Keyboard.Q);
            return keys;
        }
        return new VectorFlash<int>();
    }
}
