/*
 * Shows a controls picture whose frame depends on the input device: refresh resets the ease-out
 * target to y 0 and stops controlMc on the first local player's known-controller frame, or on
 * frame 9 when the keyboard was used last.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_Options_Controls_Simple : UIOption_Panel
{
  private EffectGotoEaseOutUI logicGoto;
  private ViewOptionContent optionContent;

  public UI_Options_Controls_Simple(ViewOptionContent pOptionContent)
    : base(ModelFlashAnimationEnum.UI_OPTIONS_CONTROLS_SIMPLE_ANIM)
  {
    this.optionContent = pOptionContent;
    this.logicGoto = EffectGotoEaseOutUI.addToActor(this, 0, 0, this.visual);
    this.addComponent(this.logicGoto);
  }


  public override void start()
  {
    base.start();
    // Re-applies the current language to the visual's text when the panel starts.
    this.visual.ReportLanguageChanged();

  }

  public override void refresh()
  {
    base.refresh();
    this.logicGoto.display = this.visual.parent;
    this.logicGoto.gotoPos.y = 0;
    MetaPlayer playerKeyboard = PlayerManager.instance.GetFirstLocalPlayer();

    int frame = playerKeyboard.getFrameOfKnownController();
    if (InputManager.hasUsedKeyboardLast)
    {
      frame = 9;
    }
    controlMc.gotoAndStop(frame);

  }




  public MovieClip controlMc
  {
    get
    {
      return (MovieClip)this.visual.getChildByName("controlMc");
    }
  }
}
