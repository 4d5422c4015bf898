/*
 * Holds one player's control bindings as twelve MetaControlAction entries, each also kept in
 * metaActions in creation order. encode and decode go through that list keyed by each action's
 * model id, and getMetaFromModel looks an entry up by id. defaultKeyFrom names the player whose
 * keyboard defaults apply.
 */
using System.Collections;

public class MetaOptionsControlPlayerActions
{
	public VectorFlash<MetaControlAction> metaActions = new VectorFlash<MetaControlAction>();

	public MetaControlAction actionUp;
	public MetaControlAction actionDown;
	public MetaControlAction actionLeft;
	public MetaControlAction actionRight;
	public MetaControlAction actionDash;
	
	public MetaControlAction actionDisconnect;
	public MetaControlAction actionPause;
	public MetaControlAction actionBack;
	public MetaControlAction actionConfirm;
	public MetaControlAction actionOptions;

	public MetaControlAction actionAxisX;
	public MetaControlAction actionAxisY;

	private ModelPlayer modelPlayer;
	/// <summary>
	/// Starts as the owning player; the keyboard default methods reassign it.
	/// </summary>
	public ModelPlayer defaultKeyFrom;

	/// <summary>
	/// Reused by every encode, with keys overwritten in place.
	/// </summary>
	private Hashtable saveData = new Hashtable();
	public MetaOptionsControlPlayerActions(ModelPlayer pModelPlayer)
	{
		this.modelPlayer = pModelPlayer;
		defaultKeyFrom = this.modelPlayer;

		actionUp = createMetaAction(ModelControlActionEnum.UP);
		actionDown = createMetaAction(ModelControlActionEnum.DOWN);
		actionLeft = createMetaAction(ModelControlActionEnum.LEFT);
		actionRight = createMetaAction(ModelControlActionEnum.RIGHT);
		actionDash = createMetaAction(ModelControlActionEnum.DASH);
		
		actionOptions = createMetaAction(ModelControlActionEnum.UI_OPTIONS);
		actionConfirm = createMetaAction(ModelControlActionEnum.UI_CONFIRM);
		actionBack = createMetaAction(ModelControlActionEnum.UI_BACK);
		actionPause = createMetaAction(ModelControlActionEnum.UI_PAUSE);
		actionDisconnect = createMetaAction(ModelControlActionEnum.UI_DISCONNECT);
		actionAxisX = createMetaAction(ModelControlActionEnum.AXIS_MOVE_X);
		actionAxisY = createMetaAction(ModelControlActionEnum.AXIS_MOVE_Y);

		this.setKeyBoardDefaultsOfModelPlayer(defaultKeyFrom);

	}

	public Hashtable encode()
	{
		for (var i = 0; i < metaActions.length; i++)
		{
			var metaAction = metaActions[i];
			saveData[metaAction.modelAction.id] = metaAction.encode();
		}
		return saveData;
	}

	public void decode(Hashtable loadData)
	{
		if (loadData == null)
		{
			return;
		}
		for (var i = 0; i < metaActions.length; i++)
		{
			var metaAction = metaActions[i];
			// Keys for unknown actions are ignored. For a missing key the Hashtable indexer
			// returns null, and that null is passed to decode.
			metaAction.decode((Hashtable)loadData[metaAction.modelAction.id]);
		}

	}
    private MetaControlAction createMetaAction(ModelControlAction model)
    {
		MetaControlAction m = new MetaControlAction(model);
		// Every action made here joins metaActions, the list that encode, decode and
		// getMetaFromModel search.
		metaActions.push(m);
		return m;
    }

    public void setKeyBoardToDefauts()
    {
		// Overwritten right away by setKeyBoardDefaultsToFirstAvailable, so the end value is
		// PlayerManager's first player without a keyboard.
		defaultKeyFrom = ModelPlayerEnum.NULL;
		this.setKeyBoardDefaultsToFirstAvailable();
    }

    public void setKeyBoardDefaultsOfModelPlayer(ModelPlayer pModelPlayer)
    {
		this.defaultKeyFrom = pModelPlayer;
	}

    public void setKeyBoardDefaultsToFirstAvailable()
    {
		ModelPlayer modelP = PlayerManager.instance.getFirstPlayerWithoutKeyboard();
		setKeyBoardDefaultsOfModelPlayer(modelP);
	}

    public void setControllerDefault()
    {
    }

    public MetaControlAction getMetaFromModel(ModelControlAction model)
    {
        for (int i = 0; i < metaActions.length; i++)
        {
			MetaControlAction m = metaActions[i];
			// Compares ids, so a different model object with the same id still matches; returns
			// null when nothing matches.
			if (model.id == m.modelAction.id)
			{
				return m;
			}
        }
		return null;
    }
}
