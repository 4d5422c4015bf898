/// <summary>
/// Fixed button hint: each refresh stops the visual at frame 2 and backMc at frame 4, whatever the
/// input device.
/// </summary>
public class ViewButtonTutoPopupNewController : ViewBase
{
    public ViewButtonTutoPopupNewController(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
    {
		 refresh();
	}
    
    override public void refresh()
    {
        base.refresh();
        visualMc.gotoAndStop(2);
        backMc.gotoAndStop(4);
	}
    
    public MovieClip backMc
    {
        get { return visual.getChildByName("backMc") as MovieClip; }
    }
}
