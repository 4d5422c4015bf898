/// <summary>
/// Difficulty hint whose OK and back hints are attached to the actor but not kept, so refresh here
/// sets only this view's own keyboard-or-controller frame.
/// </summary>
public class ViewButtonTutoDifficulty:ViewBase{
	public ViewButtonTutoDifficulty (Actor pActor, flash.display.DisplayObject pVisual) : base(pActor,pVisual) {
		new ViewButtonTuto(pActor,okMc);
		new ViewButtonTuto(pActor,backMc);
		refresh ();
	}

	public override void refresh () {
		base.refresh ();
		visualMc.gotoAndStop (InputManager.getFrameOfIsKeyboardOrController());
	}

	#region VISUAL_GETTERS
	public flash.display.MovieClip backMc{
		get{ return (flash.display.MovieClip)visual.getChildByName("backMc");}
	}

	public flash.display.MovieClip okMc{
		get{ return (flash.display.MovieClip)visual.getChildByName("okMc");}
	}
	#endregion
}
