/// <summary>
/// Shows a resolution option: the label in lower case and metaResolution's text unchanged.
/// metaResolution is read on every refresh, so it has to be set before the first refresh.
/// </summary>
public class ViewOptionDropDownResolutions : ViewBase
{


    public TextField labelTxt
    {
        get
        {
            return (TextField)visual.getChildByName("labelTxt");
        }
    }
    public TextField optionTxt
    {
        get
        {
            return (TextField)visual.getChildByName("optionTxt");
        }
    }


    public MetaResolution metaResolution;

    /// <summary>
    /// The label defaults to the resolution text.
    /// </summary>
    public TextInstance labelTextInstance = TextFactory.ID_OPTION_RESOLUTION;

    public ViewOptionDropDownResolutions(Actor pActor, DisplayObject pVisual)
                                                : base(pActor, pVisual)
    {	
        
        
        
   


    }
    override public void refresh()
    {
        base.refresh();

        this.labelTxt.text = this.labelTextInstance.getText().ToLower();

        this.optionTxt.text = this.metaResolution.getText();

    }
}
