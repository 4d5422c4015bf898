/*
 * Hint for an any-key prompt; refresh updates the nested OK hint and moves this view's own clip to
 * the keyboard-or-controller frame.
 */
using flash.display;

public class ViewButtonTutoAnykey:ViewBase{
	ViewButtonTuto viewOk;
	public ViewButtonTutoAnykey(Actor pActor,DisplayObject pVisual):base(pActor,pVisual){
		viewOk = new ViewButtonTuto (pActor, okMc);
	}

	public override void refresh () {
		base.refresh ();
		viewOk.refresh ();
		visualMc.gotoAndStop (InputManager.getFrameOfIsKeyboardOrController());
	}

	#region VISUAL_GETTERS
	public MovieClip okMc=>(MovieClip)visual.getChildByName("okMc");
	#endregion
}
