/*
 * Shows one control action row for controller bindings. The row has a label with the lowercased
 * action name and two ViewControlController slots, created with indexes 0 and 1 on the two key
 * buttons. On refresh it looks up the player's meta action for modelControlAction and assigns that
 * same object to both slots before refreshing them. modelControlAction must be set before the
 * first refresh, because its name is read first.
 */
using System;
using UnityEngine;

public class ViewOptionControlController : ViewBase {

	public ModelControlAction modelControlAction;

	public ModelPlayer modelPlayer ;
	
	public ViewControlController viewControlKey1;
	public ViewControlController viewControlKey2;

	

	public ViewOptionControlController(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
	{		

		// modelPlayer defaults to player 1 and is read again on every refresh, so a new value
		// takes effect at the next refresh.
		this.modelPlayer = ModelPlayerEnum.PLAYER_1;

		this.viewControlKey1 = new ViewControlController (screen, this.key1Btn, 0);
		this.viewControlKey2 = new ViewControlController (screen, this.key2Btn, 1);

	}


	override public void refresh() { 
		base.refresh();
		this.labelTxt.text = this.modelControlAction.getActionName ().ToLower ();
		

		MetaPlayer metaPlayer = PlayerManager.instance.getFromModel (this.modelPlayer);
		this.viewControlKey1.metaControlAction = metaPlayer.metaActions.getMetaFromModel (this.modelControlAction);
		this.viewControlKey2.metaControlAction = metaPlayer.metaActions.getMetaFromModel (this.modelControlAction);


		this.viewControlKey1.refresh ();
		this.viewControlKey2.refresh ();

		
	}


	public bool isEditing() {
		if (this.viewControlKey1.isEditing) return true;
		if (this.viewControlKey2.isEditing) return true;

		return false;

	}

	public TextField labelTxt { 
		get { return (TextField)this.visual.getChildByName("labelTxt"); }
	}
	public ButtonSelect key1Btn { 
		get { return (ButtonSelect)this.visual.getChildByName("key1Btn"); }
	}
	public ButtonSelect key2Btn { 
		get { return this.visual.getChildByName("key2Btn") as ButtonSelect; }
	}

    /// <summary>
    /// A row counts as focused when either key button is selected, whatever the editing state.
    /// </summary>
    public bool isFocused()
    {
        if (this.key1Btn.isSelected) return true;
        if (this.key2Btn.isSelected) return true;
        return false;
    }
}
