/*
 * Options panel that only loads the advanced-options animation and adds no behaviour.
 */
using flash.text;
using flash.display;



using Rewired;

public class UI_Options_Advanced : UIOption_Panel
{
    
    
    #region CTOR
    public UI_Options_Advanced() : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.UI_OPTIONS_ADVANCED_ANIM)
    {       
    }    
    #endregion    
}
