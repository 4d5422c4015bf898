/*
 * Shows a seizure warning, waits a fixed number of updates after reaching idle, then closes and
 * runs a callback. The constructor formats the description field as justified, multi-line text.
 * onIdle starts the countdown, and update decrements waitFrame from 300 per call. The flag is
 * cleared before closing, so the close is requested once. The two static creators differ only in
 * which FullScreenVideo method follows.
 */
using UnityEngine;


public class UI_SeizureWarning :UIOpenClose
{
  bool playerReading;
  float waitFrame;
  Callback onEndCallback;


  public UI_SeizureWarning(Callback pOnEndCallback)
    : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.UI_WARNING_ANIM, 50, 51)
  {
    this.onEndCallback = pOnEndCallback;
    playerReading = false;
    waitFrame = 300;


    AUTO_SEIZUR_WARNING_DESC_0.size = 26f;
    AUTO_SEIZUR_WARNING_DESC_0.lineSpacing = 15f;
    AUTO_SEIZUR_WARNING_DESC_0.PATCH_forceAligmnent = true;
    AUTO_SEIZUR_WARNING_DESC_0.PATCH_forceAligmnentOptions = TMPro.TextAlignmentOptions.Justified;
    AUTO_SEIZUR_WARNING_DESC_0.PATCH_forceSingleLine = false;
  }

  protected override void onIdle()
  {
    base.onIdle();
    playerReading = true;
  }
  public override void update()
  {
    base.update();
    if (playerReading == false) return;
    waitFrame--;
    if (waitFrame <= 0)
    {
      playerReading = false;
      closeWithCallbackOnEnd(onEndCallback);
    }
  }

  public TextField AUTO_SEIZUR_WARNING_DESC_0
  {
    get { return (TextField)visual.getChildByName("AUTO_SEIZUR_WARNING_DESC_0"); }
  }

  public static void createToIntro()
  {
    UI_SeizureWarning ui = new UI_SeizureWarning(new Callback(FullScreenVideo.createEldemexVideoToIntro));
  }

  public static void UnitTestIntro()
  {
    UI_SeizureWarning ui = new UI_SeizureWarning(new Callback(FullScreenVideo.createEldemexVideoToRestartIntro));
  }
}
