/*
 * Shows one keyboard binding slot for a control action and lets the player rebind it. Confirming
 * while its button is selected switches to an editing state that shows a press-a-key prompt, and
 * any key press in a later update ends editing. Outside editing, each refresh takes the label
 * frame and text from the bound action's entry for this slot.
 */
using UnityEngine;

public class ViewControlKey : ViewBase {
	
	public MetaControlAction metaControlAction;
	public int slot;
	public bool isEditing;


	public ViewControlKey(Actor pActor, DisplayObject pVisual, int pSlot) : base(pActor, pVisual)
	{
		this.slot = pSlot;
		this.labelMc.gotoAndStop (1);
	}

	 

	override public void refresh() { 
		base.refresh();

		// With no action bound, the text and label frame are left as they are.
		if (metaControlAction == null) return;

		if (isEditing) { 
			this.keyTxt.text = TextFactory.ID_PRESS_KEY.getText().ToUpper();
			this.labelMc.gotoAndStop(1);
		} else { 
		
			int frameId = metaControlAction.getKeyboardKeyFrame(slot);
			this.keyTxt.text = metaControlAction.getKeyboardText(slot);
			this.labelMc.gotoAndStop( frameId);

		}

	}

	override public void update() { 
		base.update();

		if (isEditing) { 
			// Editing is entered by a confirm press, so the key check only runs on later updates
			// and the confirm press itself cannot end it.
			if (KeyManager.hasPressedAKeyThisFrame) {
				isEditing = false;
				refresh();
			}
		} else if (InputManager.inputOk() && this.visualBtn.isSelected) { 
			isEditing = true;
			ModelSoundEnum.playUIOkSoundSmall();
			refresh();
		}

	}


	public MovieClip labelMc {
		get { return this.visual.getChildByName ("labelMc") as MovieClip; }
	}
	

	public TextField keyTxt { 
		get { return (TextField)this.labelMc.getChildByName ("keyTxt"); }
	}
}
