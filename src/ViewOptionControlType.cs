/// <summary>
/// Shows one control-type choice as a panel with a text label. refresh puts the panel on frame 1
/// when isActive is set and on frame 2 otherwise. It then writes the type's text into the label
/// inside the panel.
/// </summary>
public class ViewOptionControlType : ViewBase
{
    public MovieClip panelMc
    {
        get { return (MovieClip)visual.getChildByName("panelMc"); }
    }
    public MovieClip labelMc
    {
        get { return (MovieClip)panelMc.getChildByName("labelMc"); }
    }
    public TextField labelTxt
    {
        get { return (TextField)labelMc.getChildByName("txt"); }
    }

    public bool isActive;
    public ModelPlayerControlType modelPlayerControlType;
    public ViewOptionControlType(Actor pActor, DisplayObject pVisual)
                                                        :
                                                    base(pActor, pVisual)
    {
        // The panel starts on frame 1 until the first refresh applies isActive.
        this.panelMc.gotoAndStop(1);
	}

    override public void refresh()
	{ 
        base.refresh();
        this.panelMc.gotoAndStop(this.isActive?1:2);
        this.labelTxt.text = modelPlayerControlType.getText();
    }
}
