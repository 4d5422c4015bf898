/// <summary>
/// Popup version of the back and ok hints: each clip gets a ViewButtonTuto, and refresh first sets
/// the visual to the keyboard-or-controller frame, then refreshes both hints.
/// </summary>
public class ViewButtonTutoPopup : ViewBase
{
    private ViewButtonTuto viewBack;
    private ViewButtonTuto viewOk;
    
    public ViewButtonTutoPopup(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
    {
		// Both hints take screen as their actor rather than pActor.
		viewOk = new ViewButtonTuto(screen, okMc);
		viewBack = new ViewButtonTuto(screen, backMc);
        
        refresh();
	}
    
    override public void refresh()
    {
        base.refresh();
        visualMc.gotoAndStop(InputManager.getFrameOfIsKeyboardOrController());
        viewBack.refresh();
		viewOk.refresh();
	}
    
    public MovieClip okMc
    {
        get { return visual.getChildByName("okMc") as MovieClip; }
    }
    public MovieClip backMc
    {
        get { return visual.getChildByName("backMc") as MovieClip; }
    }
}
