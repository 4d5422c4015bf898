/*
 * Plays a centred full-screen effect that runs its callback and destroys itself when the animation
 * ends. From frame 19 it shakes itself and the main camera, flashes white and fires
 * callbackOnPunch. The factories choose the animation, and createDynamic also writes a text. A
 * punch sound starts in start when autoPlaySound is true, and pause and unpause stop and resume
 * both the animation and that sound.
 */
using UnityEngine;

class UI_SelectYourBeat : UIBase
{
  private Callback callback;
  internal Callback callbackOnPunch;
  JukeboxSfxComponent sfxPunch;
  /// <summary>
  /// Read in start; when false no sound is created and sfxPunch stays null, which pause, unpause
  /// and destroy all check for.
  /// </summary>
  public bool autoPlaySound = true;

  #region  creation
  public UI_SelectYourBeat(Callback callback, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation modelAnim)
      : base(modelAnim)
  {
    init(callback);
  }

  public UI_SelectYourBeat(Callback callback)
    : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_VOTE)
  {
    init(callback);
  }
  #endregion 

  private void init(Callback pCallback)
  {
    callback = pCallback;
    renderComponent.animView.addEndCallback(new Callback(onEnd));
    // Fires the shake and flash once the animation reaches frame 19 of visual.
    LogicCallbackOnFrame.addCallbackOnFrameOrGreater(this, new Callback(onShake), 19, visual);


    // Places the effect at half the game width and height, the centre of the screen.
    px = ResolutionManager.getGameWidth() * 0.5f;
    py = ResolutionManager.getGameHeight() * 0.5f;

    refresh();
  }
  public override void destroy()
  {
    base.destroy();
    // The sound is destroyed only if it exists and has not already been destroyed on its own.
    if (sfxPunch != null && !sfxPunch.destroyed)
    {
      sfxPunch.destroyAndRemoveFromActor();
    }

  }

  public override void start()
  {
    base.start();
    if (autoPlaySound)
    {
      sfxPunch = JukeBox.playSound(ModelSoundEnum.SFX_HEX_TITLE_SCREEN_LOGO_ENTER);
    }
  }

  internal void unpause()
  {
    renderComponent.animView.play();
    if (sfxPunch != null)
    {
      sfxPunch.unpause();
    }
  }
  internal void pause()
  {
    renderComponent.animView.stop();
    if (sfxPunch != null)
    {
      sfxPunch.pause();
    }
  }

  private void onShake()
  {
    EffectShake.addToActor(this, 50, 50);
    // The camera shakes only when a main camera exists and is still alive; the actor's own shake
    // always happens.
    if (CameraFlash.mainCamera != null
      && !CameraFlash.mainCamera.destroyed)
    {
      EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50);
    }

    EffectFlashColor.createWithAlpha(0xFFFFFF, 0.5f, 60);
    if (callbackOnPunch != null) callbackOnPunch.call();
  }

  #region listeners

  private void onEnd()
  {
    // The callback runs before destroy, so it can still use this object.
    if (callback != null) callback.call();

    destroy();
  }


  #endregion

  #region MovieClips & Texts
  public MovieClip txtMc
  {
    get { return (MovieClip)visual.getChildByName("txtMc"); }
  }
  public TextField txt
  {
    // Returns null when the animation has no txtMc, and setTextDynamic then does nothing.
    get { return txtMc == null ? null : (TextField)txtMc.getChildByName("txt"); }
  }
  #endregion


  #region refresh
  public void setTextDynamic(string str)
  {
    if (txt == null) return;
    txt.text = str;
  }
  #endregion

  #region static access


  public static UI_SelectYourBeat createSelectYourBeat(Callback callback)
  {

    UI_SelectYourBeat ui = new UI_SelectYourBeat(callback,Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_VOTE);
    
    return ui;
  }



  public static UI_SelectYourBeat createLetsgo(Callback callback)
  {

    UI_SelectYourBeat ui = new UI_SelectYourBeat(callback, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_LETSGO);

    return ui;
  }

  public static UI_SelectYourBeat createDynamic(Callback callback, string text)
  {

    UI_SelectYourBeat ui = new UI_SelectYourBeat(callback, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_TXT_BIG);
    // The text is written after construction, so it replaces whatever init's refresh left in the
    // field.
    ui.setTextDynamic(text);
    return ui;
  }
  #endregion
}
