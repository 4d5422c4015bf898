/// <summary>
/// Button hint that shows the frame InputManager reports for the current platform, or the frame
/// that excludes the keyboard when isKeyBoardIncluded is false. A change to the flag takes effect
/// on the next refresh.
/// </summary>
public class ViewButtonTuto:ViewBase{
	public bool isKeyBoardIncluded = true;
	public ViewButtonTuto(Actor pActor, flash.display.DisplayObject pVisual):base(pActor,pVisual){
		visualMc.gotoAndStop (1);
		refresh ();
	}

	public override void destroy () {
		base.destroy ();
	}

	public override void refresh () {
		base.refresh ();
		if (isKeyBoardIncluded) {
			visualMc.gotoAndStop (InputManager.getFrameOfButtonPlatform ());
		} else {
			visualMc.gotoAndStop (InputManager.getFrameOfButtonPlatformExcludingKeyboard ());
		}
	}
}
