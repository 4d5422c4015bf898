/// <summary>
/// Button hints for a practice screen: the options, back, y and ok clips each get a ViewButtonTuto.
/// refresh updates all four before stopping the visual on the frame InputManager gives for keyboard
/// or controller. The constructor calls refresh once so the hints start in step with the current
/// device.
/// </summary>
public class ViewButtonTutoPractice : ViewBase
{
    private ViewButtonTuto viewOptions;
    private ViewButtonTuto viewBack;
    private ViewButtonTuto viewSelectRemove;
    private ViewButtonTuto viewStart;
    
    public ViewButtonTutoPractice(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
    {
		viewOptions = new ViewButtonTuto(pActor, this.optionsMc);
		viewBack = new ViewButtonTuto(pActor, this.backMc);
		// The yMc clip backs the hint stored as viewSelectRemove.
		viewSelectRemove = new ViewButtonTuto(pActor, this.yMc);
		viewStart = new ViewButtonTuto(pActor, this.okMc);
        
        refresh();
    }
    
    override public void refresh()
    {
        base.refresh();
        viewOptions.refresh();
        viewBack.refresh();
        viewSelectRemove.refresh();
        viewStart.refresh();
        visualMc.gotoAndStop(InputManager.getFrameOfIsKeyboardOrController());
	}
    
    public MovieClip backMc
    {
        get { return visual.getChildByName("backMc") as MovieClip ; }
    }
    public MovieClip optionsMc
    {
        get { return visual.getChildByName("optionsMc") as MovieClip; }
    }
    public MovieClip yMc
    {
        get { return visual.getChildByName("yMc") as MovieClip; }
    }
	public MovieClip okMc
    {
        get { return visual.getChildByName("okMc") as MovieClip; }
    }
}
