/*
 * Confirm-changes hint pinned to frame 1, whose refresh updates only the nested OK button hint.
 */
using flash.display;
public class ViewButtonTutoConfirmChanges : ViewBase{
	ViewButtonTuto viewOK;
	public ViewButtonTutoConfirmChanges(Actor pActor,DisplayObject pVisual):base(pActor,pVisual){
		visualMc.gotoAndStop (1);
		viewOK = new ViewButtonTuto (pActor, okMc);
		refresh ();
	}

	public override void refresh () {
		base.refresh ();
		viewOK.refresh ();
	}

	#region VISUAL_GETTERS
	public MovieClip okMc=>(MovieClip)visual.getChildByName("okMc");
	#endregion
}
