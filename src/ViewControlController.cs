using System;

/// <summary>
/// Shows the controller binding of one MetaControlAction for the given slot. refresh writes the
/// upper-cased press-button prompt while isEditing is set and the action's controller text for the
/// slot otherwise, keeping labelMc at frame 1 in both cases.
/// </summary>
public class ViewControlController : ViewBase
{
	public MetaControlAction metaControlAction;
	public int slot;
	public bool isEditing;

	public ViewControlController(Actor pActor, DisplayObject pVisual, int pSlot) : base(pActor, pVisual) 
	{
		slot = pSlot;
		labelMc.gotoAndStop(1);
	}
	
	override public void refresh()
	{
		base.refresh();
		// Until metaControlAction is assigned, refresh leaves keyTxt untouched.
		if (metaControlAction == null)
			return;
		
		if (isEditing)
		{
			keyTxt.text = TextFactory.ID_PRESS_BUTTON.getText().ToUpper();
			labelMc.gotoAndStop(1);
		}
		else
		{
			int f = 1;
			keyTxt.text = metaControlAction.getControllerText(slot);
			labelMc.gotoAndStop(f);
		}
	}

	override public void update()
	{
		base.update();

	}
	
	private void setButton(ModelControllerButton newBtn)
	{
		metaControlAction.setControllerKey(newBtn, slot);
		isEditing = false;
		enabled = true;
		refresh();
	}
	
    public MovieClip labelMc
    {
        get { return visual.getChildByName("labelMc") as MovieClip; }
    }
    public TextField keyTxt
    {
        get { return labelMc.getChildByName("keyTxt") as TextField; }
    }
}
