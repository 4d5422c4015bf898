/*
 * Scrolls the credits upward on a loop: the tween eases its value from 0 toward -2, update adds
 * that value to contentMc.y each call, and once y reaches -6600 it jumps back to 0.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_Options_Credits : UIOption_Panel
{
  private TweenNumberComponent tween;

  public UI_Options_Credits() : base(ModelFlashAnimationEnum.UI_OPTIONS_CREDITS_ANIM)
  {
    this.tween = new TweenNumberComponent();
    this.tween.ease = 0.05f;
    this.tween.gotoValue = -2;
    this.tween.value = 0;
    this.addComponent(this.tween);
    this.contentMc.y = 0;
  }

  public override void update()
  {
    base.update();
    contentMc.y += tween.value;
    if (contentMc.y <= -6600)
    {

      this.contentMc.y = 0;

    }
  }


  public MovieClip contentMc
  {
    get
    {
      return (MovieClip)this.visual.getChildByName("contentMc");
    }
  }

}
