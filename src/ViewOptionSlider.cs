/// <summary>
/// Shows a labelled slider and moves the slider clip to the frame that matches the fraction in
/// prct.
/// </summary>
public class ViewOptionSlider : ViewBase
{


    public TextField labelTxt
    {
        get
        {
            return (TextField)visual.getChildByName("labelTxt");
        }
    }
    public MovieClip sliderMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("sliderMc");
        }
    }

    public TextInstance labelTextInstance = TextFactory.ID_OPTION_MUSIC;
    /// <summary>
    /// Starts at 1, which shows the slider as full.
    /// </summary>
    public float prct = 1f;

    public ViewOptionSlider(Actor pActor, DisplayObject pVisual)
                                                : base(pActor, pVisual)
    {
		
		
		
		
        
    }
    override public void refresh()
    { 
        base.refresh();

        string str = this.labelTextInstance.getText().ToLower();
        
        this.labelTxt.text = str;
        this.labelTxt.setFontPicking(FontPick.ASC2_GOOD);
        // prct is scaled to 20 steps and rounded, then shifted by one because frames start at 1.
        // For example, 0 gives frame 1, 0.5 gives frame 11 and 1 gives frame 21.
        int frame = (int)MathFlash.round(this.prct*20f);
        this.sliderMc.gotoAndStop(frame + 1);
    }
}
