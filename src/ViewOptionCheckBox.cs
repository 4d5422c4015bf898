/*
 * Draws a labelled checkbox. Callers set labelTextInstance and isOn, then call refresh, which
 * writes the lowercased label and shows frame 2 when on and frame 1 when off. The label defaults
 * to the fullscreen option text.
 */
using System;

public class ViewOptionCheckBox : ViewBase {


	public bool isOn;

	public TextInstance labelTextInstance = TextFactory.ID_OPTION_FULLSCREEN;

	public ViewOptionCheckBox(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
	{

		checkboxMc.gotoAndStop(1);

	}


	override public void refresh() {
		base.refresh();

		labelTxt.text = labelTextInstance.getText().ToLower();

		this.checkboxMc.gotoAndStop(this.isOn ? 2 : 1);
	}


    public TextField labelTxt
    {
        get { return (TextField)this.visual.getChildByName("labelTxt"); }
    }

    public MovieClip checkboxMc
	{
		get { return (MovieClip)this.visual.getChildByName("checkboxMc"); }
	}


}
