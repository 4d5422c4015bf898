/// <summary>
/// Shows the back and ok button hints of an options screen. Each hint clip gets its own
/// ViewButtonTuto, and refresh updates both hints before moving the whole visual to the frame
/// InputManager picks for keyboard or controller.
/// </summary>
public class ViewButtonTutoOptions : ViewBase
{
	private ViewButtonTuto viewOk;
    private ViewButtonTuto viewBack;
    
    public ViewButtonTutoOptions(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
    {
		viewBack = new ViewButtonTuto(pActor, this.backMc);
		viewOk = new ViewButtonTuto(pActor, this.okMc);
        
        refresh();
    }
    
    override public void refresh()
    {
        base.refresh();
        viewBack.refresh();
        viewOk.refresh();
        visualMc.gotoAndStop(InputManager.getFrameOfIsKeyboardOrController());
	}
    
    public MovieClip backMc
    {
        get { return visual.getChildByName("backMc") as MovieClip ; }
    }
    public MovieClip okMc
    {
        get { return visual.getChildByName("okMc") as MovieClip; }
    }
    
}
