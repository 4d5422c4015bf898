/*
 * Shows one control action row for keyboard bindings. The row has a label with the lowercased
 * action name and two ViewControlKey slots, 0 and 1. Refresh gives both slots the player's meta
 * action for modelControlAction, and each ViewControlKey then reads its own slot's key text and
 * frame from it. modelControlAction must be set before refresh, because its name is read first.
 */
using System;

public class ViewOptionControlKey : ViewBase {

	
	public ModelControlAction modelControlAction;

	public ModelPlayer modelPlayer ;
	
	public ViewControlKey viewControlKey1;
	public ViewControlKey viewControlKey2;

	

	public ViewOptionControlKey(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
	{		

		// modelPlayer defaults to player 1 and is read on each refresh.
		this.modelPlayer = ModelPlayerEnum.PLAYER_1;

		this.viewControlKey1 = new ViewControlKey (screen, this.key1Btn, 0);
		this.viewControlKey2 = new ViewControlKey (screen, this.key2Btn, 1);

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


	/// <summary>
	/// True while either slot shows the press-a-key prompt, that is, between the confirm on its
	/// button and the next key press.
	/// </summary>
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
    /// Focus depends only on button selection, so a row can be focused without editing.
    /// </summary>
    public bool isFocused()
    {
        if (this.key1Btn.isSelected) return true;
        if (this.key2Btn.isSelected) return true;
        return false;
    }
}
