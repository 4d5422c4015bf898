/*
 * Shows a popup with a header and two message lines, and closes it when the player presses either
 * OK or back. The constructor moves the animation into UI_CONTAINER_ABOVE and attaches a
 * ViewButtonTutoAnykey to buttonTutoMc. It then stores the three strings and calls refresh, which
 * copies them into the text fields. The two static factories differ only in which animation model
 * they pass. Each sets okCallback through an object initializer, so the callback is assigned only
 * after the constructor has finished.
 */
using UnityEngine;

using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_PopUpNewOkOnly : UIOpenClose
{
  /// <summary>
  /// Assigned after construction by the factories and handed to closeWithCallbackOnEnd when the
  /// popup is dismissed.
  /// </summary>
  public Callback okCallback;
  public string headerStr = string.Empty;
  public string msg1Str = string.Empty;
  public string msg2Str = string.Empty;
  public UI_PopUpNewOkOnly(ModelFlashAnimation modelAnim, string header, string msg1, string msg2)
    : base(modelAnim)
  {
    renderComponent.animView.addChildOnNewParent(DefaultMainGame.UI_CONTAINER_ABOVE);

    new ViewButtonTutoAnykey(this, this.buttonTutoMc);

    this.headerStr = header;
    this.msg1Str = msg1;
    this.msg2Str = msg2;


    // Must follow the three assignments above, because refresh copies headerStr, msg1Str and
    // msg2Str into the text fields.
    refresh();
  }

  private void onOk()
  {
    closeWithCallbackOnEnd(okCallback);
    ModelSoundEnum.onClickSound();
  }
  #region input
  public override void refresh()
  {
    base.refresh();
    headerTxt.text = headerStr;
    msg1Txt.text = msg1Str;
    msg2Txt.text = msg2Str;
  }
  public override void update()
  {
    base.update();
    if (!isListeningToInput) return;
    // Input is read only while listening and while the animation sits on its idle frame, so
    // presses during the opening animation are ignored.
    if (!isOnIdleFrame()) return;
    if (InputManager.inputOk())
    {
      onOk();
    }

    // Back has the same effect as OK, so the popup has no cancel path and always closes with
    // okCallback.
    if (InputManager.inputBack())
    {
      onOk();
    }
  }
  #endregion

  #region access
  public static UI_PopUpNewOkOnly createQuestionOkOnly(string header, string msg1Txt, string msg2Txt, Callback okCallback)
  {
    return new UI_PopUpNewOkOnly(ModelFlashAnimationEnum.UI_POPUPOKONLY_ANIM, header, msg1Txt, msg2Txt) { okCallback = okCallback };
  }
  public static UI_PopUpNewOkOnly createQuestionOkOnlyWithAnim(string header, string msg1Txt, string msg2Txt, Callback okCallback)
  {
    return new UI_PopUpNewOkOnly(ModelFlashAnimationEnum.UI_POPUPOKONLYNETWORK, header, msg1Txt, msg2Txt) { okCallback = okCallback };
  }
  #endregion 


  #region MovieClips /TextField
  public MovieClip headerMc
  {
    // Each accessor looks its child up by name on every call instead of caching it.
    get { return (MovieClip)visual.getChildByName("headerMc"); }
  }
  public TextField headerTxt
  {
    get { return (TextField)headerMc.getChildByName("headerTxt"); }
  }
  public MovieClip buttonTutoMc
  {
    get { return (MovieClip)visual.getChildByName("buttonTutoMc"); }
  }
  public MovieClip contentMc
  {
    get { return (MovieClip)visual.getChildByName("contentMc"); }
  }
  public TextField msg1Txt
  {
    get { return (TextField)contentMc.getChildByName("msg1Txt"); }
  }
  public TextField msg2Txt
  {
    get { return (TextField)contentMc.getChildByName("msg2Txt"); }
  }

  #endregion

}
