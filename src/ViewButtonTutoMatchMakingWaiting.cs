/// <summary>
/// Match-making hint whose back and OK hints are attached to screen, the owner cast to UIBase, so
/// the owner must be a UIBase.
/// </summary>
public class ViewButtonTutoMatchMakingWaiting:ViewBase{
	ViewButtonTuto viewBack;
	ViewButtonTuto viewOk;
	public bool showOk;

	public ViewButtonTutoMatchMakingWaiting(Actor pActor,flash.display.DisplayObject pVisual):base(pActor,pVisual){
		viewOk = new ViewButtonTuto (screen, okMc);
		viewBack = new ViewButtonTuto (screen, backMc);
		refresh ();
	}

	public override void refresh () {
		base.refresh ();
		visualMc.gotoAndStop (InputManager.getFrameOfIsKeyboardOrController());
		// With showOk set, the frame moves two ahead, e.g. frame 1 becomes 3; set showOk before
		// calling refresh.
		if (showOk)visualMc.gotoAndStop (visualMc.currentFrame + 2);
		viewBack.refresh ();
		viewOk.refresh ();
	}

	#region VISUAL_GETTERS
	public flash.display.MovieClip okMc=>(flash.display.MovieClip)visual.getChildByName("okMc");
	public flash.display.MovieClip backMc=>(flash.display.MovieClip)visual.getChildByName("backMc");
	#endregion
}
