/// <summary>
/// Shows a labelled option, with the label text in lower case. When modelBase is set, the model's
/// string form is also shown in lower case. When modelBase is null, optionTxt keeps whatever text
/// it already had.
/// </summary>
public class ViewOptionDropDown : ViewBase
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


    public ModelBase modelBase;

    /// <summary>
    /// The label is the resolution text unless the owner assigns another text.
    /// </summary>
    public TextInstance labelTextInstance = TextFactory.ID_OPTION_RESOLUTION;

    public ViewOptionDropDown(Actor pActor, DisplayObject pVisual)
                                                : base(pActor, pVisual)
    {	
        
        
        
   


    }
    override public void refresh()
    {
        base.refresh();

        this.labelTxt.text = this.labelTextInstance.getText().ToLower();

        if(modelBase!=null)
        {
            this.optionTxt.text = this.modelBase.toString().ToLower();
        }

    }
}
