/*
 * Customization hint with nested back and options button hints. refresh updates both and sets this
 * view's own clip to the keyboard-or-controller frame; the constructor runs it once.
 */
using flash.display;
public class ViewButtonTutoCustomization:ViewBase{
	ViewButtonTuto viewBack;
	ViewButtonTuto viewOptions;
	public ViewButtonTutoCustomization(Actor pActor,DisplayObject pVisual) : base(pActor,pVisual){
		viewBack = new ViewButtonTuto (pActor, backMc);
		viewOptions = new ViewButtonTuto (pActor, optionsMc);
		refresh ();
	}

	public override void refresh () {
		base.refresh ();
		viewBack.refresh ();
		viewOptions.refresh ();
		visualMc.gotoAndStop (InputManager.getFrameOfIsKeyboardOrController());
	}

	#region VISUAL_GETTERS
	public MovieClip backMc => (MovieClip)visual.getChildByName("backMc");
	public MovieClip optionsMc => (MovieClip)visual.getChildByName("optionsMc");
	#endregion
}
