/*
 * Plays the unlock animation for a story checkpoint's soundtrack, then closes itself after a wait
 * and runs a callback. The constructor puts a LogicGotoFrame on mc_SongUnlocked and schedules a
 * camera shake and a sound at frame 76 and a second sound at frame 161. It also moves the
 * animation above other UI and inserts a blur object at the bottom of the blur container. Input
 * listening starts off. onIdle turns it on and pushes the goto target to the clip's last frame.
 * update then counts waitFrame down and closes with onEndCallback.
 */
using UnityEngine;



using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_PopUpUnlockSong : UIOpenClose
{
  /// <summary>
  /// Lives in UI_CONTAINER_BLUR rather than under this popup's own view, so destroy has to remove
  /// and destroy it separately.
  /// </summary>
  EffectObject blurBgd;
  ModelStoryCheckpoint modelStoryCheckpoint;
  Callback onEndCallback;
  LogicGotoFrame logicGotoFrame;
  float waitFrame;
  public UI_PopUpUnlockSong(ModelStoryCheckpoint pModelStoryCheckpoint, Callback pOnEndCallback)
      : base(ModelFlashAnimationEnum.UI_POPUPUNLOCKREWARD)
  {
    this.modelStoryCheckpoint = pModelStoryCheckpoint;
    this.onEndCallback = pOnEndCallback;

    // Starts at frame 1; onIdle later retargets it to the last frame.
    logicGotoFrame = new LogicGotoFrame(1, mc_SongUnlocked);
    addComponent(logicGotoFrame);


    LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(shakeCam), 76, mc_SongUnlocked);
    LogicCallbackOnFrame.addSoundCallback(this, ModelSoundEnum.SFX_HEX_UNLOCK_NEW_SONG, 76, mc_SongUnlocked);
    LogicCallbackOnFrame.addSoundCallback(this, ModelSoundEnum.SFX_HEX_UNLOCK_NEW_SONG_2, 161, mc_SongUnlocked);

    renderComponent.animView.addChildOnNewParent(DefaultMainGame.UI_CONTAINER_ABOVE);

    blurBgd = new EffectObject();
    DefaultMainGame.UI_CONTAINER_BLUR.addChildAt(blurBgd, 0);
    // Kept off so update does nothing until onIdle enables it.
    isListeningToInput = false;
    // Decremented once per update while idle and listening, so 300 counts update calls, not
    // seconds.
    waitFrame = 300;
    refresh();
  }
  private void shakeCam()
  {
    EffectShake.addToActor(this, 25, 25);
  }

  public override void start()
  {
    base.start();
    JukeBox.playSound(ModelSoundEnum.ID_SFX_MAP_TRIANGLE_MOVE_2);
  }

  protected override void onIdle()
  {
    base.onIdle();
    isListeningToInput = true;
    // Setting the target to totalFrames lets the unlock clip play through to its final frame once
    // the popup is idle.
    logicGotoFrame.frame = logicGotoFrame.visualMc.totalFrames;
  }
  public override void destroy()
  {
    // The blur object is removed from its container and destroyed before base.destroy tears down
    // the rest.
    DefaultMainGame.UI_CONTAINER_BLUR.removeChild(blurBgd);
    blurBgd.Destroy();
    blurBgd = null;
    logicGotoFrame.destroyAndRemoveFromActor();
    base.destroy();
  }
  public override void refresh()
  {
    base.refresh();
    artistTxt.text = modelStoryCheckpoint.modelSoundTrack.artist;
    
    // Font picking is set on the artist field only, after its text is assigned.
    artistTxt.setFontPicking(FontPick.JAPANESE_IN_NEW_FORMAT);

    txt.text = modelStoryCheckpoint.modelRequirement.getRequirementStr();

    string name = modelStoryCheckpoint.modelSoundTrack.name;

    // Names of up to 14 characters use the short layout, so a 15-character name switches to
    // mc_longSongTxt. In either branch exactly one of the two clips stays visible.
    if (name.Length <= 14)
    {
      mc_shortSongTxt.visible = true;
      shortSongNameTxt.text = name;
      mc_longSongTxt.visible = false;
    }
    else
    {
      mc_longSongTxt.visible = true;
      longSongNameTxt.text = name;
      mc_shortSongTxt.visible = false;
    }
  }
  public override void update()
  {
    base.update();
    if (!isListeningToInput) return;
    if (!isOnIdleFrame()) return;
    waitFrame--;
    if (waitFrame <= 0)
    {
      closeWithCallbackOnEnd(onEndCallback);
      // Cleared right after the close request so later update calls cannot request the close
      // again.
      isListeningToInput = false;
    }
  }




  public MovieClip mc_SongUnlocked
  {
    get { return (MovieClip)visual.getChildByName("mc_SongUnlocked"); }
  }
  public MovieClip mc_ArtistTxt
  {
    get { return (MovieClip)mc_SongUnlocked.getChildByName("mc_ArtistTxt"); }
  }
  public TextField artistTxt
  {
    get { return (TextField)mc_ArtistTxt.getChildByName("artistTxt"); }
  }
  public MovieClip mc_shortSongTxt
  {
    get { return (MovieClip)mc_SongUnlocked.getChildByName("mc_shortSongTxt"); }
  }
  public TextField shortSongNameTxt
  {
    get { return (TextField)mc_shortSongTxt.getChildByName("shortSongNameTxt"); }
  }
  public MovieClip mc_longSongTxt
  {
    get { return (MovieClip)mc_SongUnlocked.getChildByName("mc_longSongTxt"); }
  }
  public TextField longSongNameTxt
  {
    get { return (TextField)mc_longSongTxt.getChildByName("longSongNameTxt"); }
  }
  public MovieClip requirementMc
  {
    get { return (MovieClip)mc_SongUnlocked.getChildByName("requirementMc"); }
  }
  public TextField txt
  {
    get { return (TextField)requirementMc.getChildByName("txt"); }
  }



}
