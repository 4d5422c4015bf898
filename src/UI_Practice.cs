/*
 * Runs the practice-mode song picker: a scrollable playlist of story checkpoints where the player
 * toggles songs, switches a random-order flag and launches practice or party play. Navigation
 * comes from LogicListScroll callbacks, the mouse wheel and clicks. Selection moves across the
 * playlist buttons and a random-toggle row, which is reached by stepping past either end of the
 * list. refresh re-reads the selected song and updates the info panel, the list scroll target and
 * the random buttons. StartPreview and StopPreview track currentPlayingPreview, so a preview
 * restarts only when the selection changes. Launching opens a difficulty popup whose selection
 * callback starts the game with the selected songs, shuffled when random is on.
 */
using UnityEngine;

using System.Collections.Generic;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_Practice : UIOpenClose
{
  /// <summary>
  /// refreshSCroll subtracts this from the selected index, so the list stays put for indices 0 to 8
  /// and shifts one row per index after that.
  /// </summary>
  public static int NUM_BEFORE_SCROLL = 8;

  /// <summary>
  /// currentSong is re-read by every refresh. currentPlayingPreview is the song whose preview is
  /// playing, or ModelStoryCheckpointEnum.NULL after StopPreview.
  /// </summary>
  ModelStoryCheckpoint currentSong, currentPlayingPreview;


  public ViewButtonTutoPractice optionsButtonTuto;
  public ViewMultiplayerJoin viewMultiplayerJoin;

  ViewPlaylistSongList viewPlaylistSongList;
  public ViewUICursorDynamicGroup viewUICursor;
  public EffectGotoEaseOutUI effectGoto;
  public LogicPracticePreviewEffect logicSpawn;
  public LogicListScroll logicListScroll;

  public ViewSongInfo viewSong;

  private float screenHeight;
  private float totalListHeight;
  /// <summary>
  /// Scrollbar travel per scrolled index, computed in the constructor so the last button puts the
  /// thumb at the bottom.
  /// </summary>
  private float indexStep;

  /// <summary>
  /// In seconds; update swallows all input until Time.deltaTime has used it up.
  /// </summary>
  private float waitOpen;

  /// <summary>
  /// Resting y of contentMc. Scrolling moves the list upward from here by DIST_BETWEEN_SONG per
  /// scrolled index.
  /// </summary>
  private int MIN_Y_LIST = 135;

  /// <summary>
  /// True when the cursor is on the random-toggle row instead of a playlist button; the button
  /// group is deselected while this holds.
  /// </summary>
  bool isRandomSelected;

  /// <summary>
  /// Target y for the scrollbar thumb, which updateScrollbar eases toward every update.
  /// </summary>
  float scrollBarGotoY = 142;

  public ViewBeatPointsBank viewBank;

  ViewChallengeBankInUI viewChallengeBank;

  UI_Practice_DiffPopup uiDiffPopup;
  LogicGotoFrame logicGoto;
  //======================================================
  // ESTABLISHING CONNECTIONS
  //======================================================
  public UI_Practice() : base(ModelFlashAnimationEnum.UI_MAINMENU_PRACTICEMODE, 1, 1)
  {
    renderComponent.animView.gotoAndStop(1);

    // Targets frame 65 of the root animation at first; backToMainMenu later retargets it to the
    // last frame to play the exit.
    logicGoto = new LogicGotoFrame(65, renderComponent.animView.anim);
    addComponent(logicGoto);

    optionsButtonTuto = new ViewButtonTutoPractice(this, optionsMc);
    logicSpawn = new LogicPracticePreviewEffect(this);
    addComponent(logicSpawn);
    logicListScroll = new LogicListScroll();
    logicListScroll.selectUpCallback = new Callback(SelectElementUp);
    logicListScroll.selectDownCallback = new Callback(SelectElementDown);
    addComponent(logicListScroll);

    viewMultiplayerJoin = new ViewMultiplayerJoin(this, multiplayersMc);
    multiplayersSwitchMc.visible = false;
    viewPlaylistSongList = new ViewPlaylistSongList(this, contentMc,true, ModelFlashAnimationEnum.FX_SONG_PRACTICE,58);
    viewUICursor = new ViewUICursorDynamicGroup(this, visual);
    // Makes the cursor slide in from off screen when visual reaches frame 45.
    LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback(viewUICursor.animFromOutsideScreen), 45, visual);


    viewBank = new ViewBeatPointsBank(this, bpBankMc);
    viewBank.value = (int)MetaGameProgress.instance.metaPlayerProfile.bp;
    viewBank.refresh();
    viewBank.quickShow();

    effectGoto = EffectGotoEaseOutUI.addToActor(this, contentMc.x, MIN_Y_LIST, contentMc);
    effectGoto.ease.y = 0.2f;


    // The visible area counts as 13 rows, and the thumb is scaled to the visible share of the
    // whole list, so 26 songs gives scaleY 0.5.
    screenHeight = 13 * ViewPlaylistSongList.DIST_BETWEEN_SONG;
    totalListHeight = viewPlaylistSongList.views.length * ViewPlaylistSongList.DIST_BETWEEN_SONG;
    scrollBar.scaleY = screenHeight / totalListHeight;




    // The largest scrolled index is length - 1 - NUM_BEFORE_SCROLL, so dividing the free bar
    // height by it makes the thumb reach the bottom on the last button. For example, 20 songs give
    // amountItems 11, and selecting index 19 gives 19 - 8 = 11 steps.
    int amountItems = viewPlaylistSongList.views.length - NUM_BEFORE_SCROLL - 1;
    float heightBar = scrollBar_Base.height - scrollBar.height * scrollBar.scaleY;
    indexStep = heightBar / amountItems;

    MainGame.instance.SetPresence(TextFactory.PS4_PRESENCE_IN_PRACTICE);


    waitOpen = 1;

    isRandom = false;
      isRandomSelected = false;

    viewSong = new ViewSongInfo(this, mcSongInfo);
    refresh();
    // StartPreview reads currentSong, so it has to come after refresh.
    StartPreview();


    UI_Background.show();
    UI_Foreground.show();

    viewChallengeBank = new ViewChallengeBankInUI(this, viewBank, bankAnimMc);

    InitRandomMouse();

    // Reset after the constructor's StartPreview, so the StartPreview reached later through
    // CheckUnlockNewSong sees a different song and plays the current preview again.
    currentPlayingPreview = ModelStoryCheckpointEnum.NULL;
  }

  private void InitRandomMouse()
  {
    registerClick(btn_RandomEnabled, onClickRandomBtn);
    registerClick(btn_RandomDisabled, onClickRandomBtn);
  }
  /// <summary>
  /// Handles clicks on either random button. It moves the selection to the random row and flips the
  /// flag, deselecting the playlist and stopping the preview as keyboard selection of that row
  /// does.
  /// </summary>
  void onClickRandomBtn()
  {
    if (isListeningToInput == false) return;
    
    viewPlaylistSongList.btnGroup.deselect();
    StopPreview();
    
    isRandomSelected = true;
    isRandom = !isRandom;

    JukeBox.playSound(ModelSoundEnum.SFX_HEX_UI_CURSOR_OK);

    EffectKickBackUI.addToActor(this, mcRandom, 5);
    viewPlaylistSongList.animRandomActivated();
    refreshCursor();
    refresh();
  }
  public void UnSelectRandom()
  {
    isRandomSelected = false;
    refreshCursor();
    refresh();
  }
  //======================================================
  // ANIMATIONS
  //======================================================

  public override void start()
  {
    base.start();
    // While the challenge bank animation is pending, input stays off and the preview is stopped.
    // Its end runs onBack, which clears the bank, saves and then checks for unlocked songs, so
    // unlock popups always follow the bank animation.
    if (viewChallengeBank.hasToPlay())
    {
      enableInput(false);
      CallbackWaitEffect.addWaitCallFctToActor(this, startBankAnim, 15);
      StopPreview();
    }
    else CheckUnlockNewSong();
  }

  private void CheckUnlockNewSong()
  {
    // Passes itself as the callback, so each time that callback fires the check repeats. Only a
    // false result re-enables input and restarts the preview.
    if (MetaGameProgress.instance.metaRewardAnimation.CheckNewUnlockedSong(new Callback(CheckUnlockNewSong)))
    {
      enableInput(false);
      StopPreview();
    }
    else
    {
      enableInput(true);
      StartPreview();
    }
  }

  private void startBankAnim()
  {
    viewChallengeBank.playAnim(new Callback(onBack));
  }

  private void onBack()
  {
    MetaGameProgress.instance.metaRewardAnimation.clearBank();
    SaveGameManager.instance.Save();
    CheckUnlockNewSong();
  }

  public override void enableInput(bool b)
  {
    base.enableInput(b);
    // Keeps list-scroll navigation in step with the screen's input state, so up and down are
    // blocked whenever input is.
    logicListScroll.enabled = b;
  }
  //======================================================
  // INPUT
  //======================================================
  public override void update()
  {
    base.update();
    if (waitOpen > 0)
    {
      waitOpen -= Time.deltaTime;
      return;
    }
    if (!isListeningToInput) return;
    // Any open popup, such as the difficulty popup or the options screen, blocks this screen's
    // input.
    if (UIBase.hasAPopupUI()) return;


    // The cursor is re-aimed every update so it follows selection and list movement.
    refreshCursor();

    if (InputManager.inputAddRemoveSongPlaylist())
    {
      // Launch happens only when at least one song is selected; pressing with an empty playlist
      // does nothing.
      List<ModelStoryCheckpoint> list = GetAllSelectedSong();
      if (list.Count > 0)
      {
        PlayerManager.instance.SetSelectVibrationToAllPlayers();
        enableInput(false);
        ModelSoundEnum.playUIOkSound();
        FadeToInGame();
      }
    }

    if (InputManager.inputOk())
    {
      PlayerManager.instance.SetNavVibrationToAllPlayers();
      // On the random row, OK flips random order instead of toggling a song.
      if (isRandomSelected)
      {
        isRandom = !isRandom;

        JukeBox.playSound(ModelSoundEnum.SFX_HEX_UI_CURSOR_OK);

        EffectKickBackUI.addToActor(this, mcRandom, 5);
        viewPlaylistSongList.animRandomActivated();
        refresh();
      }
      else
      {
        AddRemoveCurrentSong();
      }
    }
    if (InputManager.inputBack())
    {
      StopPreview();
      enableInput(false);
      backToMainMenu();
      PlayerManager.instance.SetBackVibrationToAllPlayers();
    }
    if (InputManager.inputOptions())
    {
      StopPreview();
      PlayerManager.instance.SetSelectVibrationToAllPlayers();
      UI_OptionsNew optionsUIBase = new UI_OptionsNew();
      // The preview stopped above restarts when the options screen closes.
      optionsUIBase.callbackOnClose = new Callback(StartPreview);
    }
    // A negative wheel value moves the selection down and a positive one moves it up.
    float mouseScroll = Input.GetAxis("MouseAxis3");
    if(mouseScroll != 0)
    {
      if(mouseScroll < 0)
      {
        SelectElementDown();
      }
      else
      {
        SelectElementUp();
      }
      
    }
    updateScrollbar();
  }


  private void backToMainMenu()
  {
    // Plays the animation to its last frame, and only then does gotoMainMenu destroy this screen
    // and open the main menu.
    logicGoto.setFrameToLast();
    logicGoto.callbackOnReach = new Callback(gotoMainMenu);
    viewUICursor.animGoOutside();
    ModelSoundEnum.playUIBackSound();
  }

  private void gotoMainMenu()
  {
    destroy();
    UI_MainMenu02.createFromPractice();
  }
  private void SelectElementDown()
  {

    ModelSoundEnum.playRandomUIMove();
    PlayerManager.instance.SetNavVibrationToAllPlayers();
    // Stepping down from the last button lands on the random row, and stepping down from the
    // random row wraps to index 0. SelectElementUp mirrors this from the first button and wraps to
    // the last index.
    if (isRandomSelected == false && viewPlaylistSongList.btnGroup.isLastBtnSelected())
    {
      isRandomSelected = true;
      viewPlaylistSongList.btnGroup.deselect();
      refresh();
      StopPreview();
      return;
    }


    if (isRandomSelected == true)
    {
      isRandomSelected = false;
      viewPlaylistSongList.btnGroup.selectButtonFromIndex(0);
    }
    else
      viewPlaylistSongList.btnGroup.selectNext();
    refresh();
    StartPreview();

    animDanceSelected();
  }
  private void SelectElementUp()
  {

    ModelSoundEnum.playRandomUIMove();
    PlayerManager.instance.SetNavVibrationToAllPlayers();
    if (isRandomSelected == false && viewPlaylistSongList.btnGroup.isFirstBtnSelected())
    {
      isRandomSelected = true;
      viewPlaylistSongList.btnGroup.deselect();
      refresh();
      StopPreview();
      return;
    }

    if (isRandomSelected == true)
    {
      isRandomSelected = false;
      viewPlaylistSongList.btnGroup.selectButtonFromIndex(viewPlaylistSongList.btnGroup.Length - 1);
    }
    else
      viewPlaylistSongList.btnGroup.selectPrev();


    refresh();
    StartPreview();
    animDanceSelected();
  }
  private void updateScrollbar()
  {
    // Covers half the remaining distance per update, so from 0 toward 100 the thumb sits at 50,
    // 75, then 87.5.
    scrollBar.y += (scrollBarGotoY - scrollBar.y) * 0.5f;
  }
  private void animDanceSelected()
  {
    viewPlaylistSongList.animDanceSelected();
  }

  #region get / start Songs To play
  private void FadeToInGame()
  {    
    uiDiffPopup = new UI_Practice_DiffPopup(this);
    uiDiffPopup.callbackOnSelect = new Callback(ToInGame);    
  }

  void ToInGame()
  {
    UI_MainMenuBase.unloadMainMenuFlaAfterDelay();

    // Read before any teardown; getIsPartySelected falls back to practice when no popup exists.
    bool isParty = getIsPartySelected();

    List<ModelStoryCheckpoint> m = getListOfSongs();
    if (isParty)
    {
      MainGame.instance.StartParty(m);
    }
    else
    {
      MainGame.instance.StartPractice(m);
    }
    LogicMap_Music.destroyMusic();
    destroy();
  }

  private List<ModelStoryCheckpoint> getListOfSongs()
  {
    if (isRandom)
      return GetAllSelectedSongRandom();
    else
      return GetAllSelectedSong();
  }

  private bool getIsPartySelected()
  {
    if (uiDiffPopup == null) return false;
    return uiDiffPopup.isPartySelected();
  }

  private List<ModelStoryCheckpoint> GetAllSelectedSongRandom()
  {
    // Returns a list that the loop below empties as it draws from it.
    List<ModelStoryCheckpoint> list = GetAllSelectedSong();
    List<ModelStoryCheckpoint> newList = new List<ModelStoryCheckpoint>();

    while (list.Count > 0)
    {
      // Unity's integer Random.Range excludes its upper bound, so pos is always a valid index.
      // Each remaining song is equally likely to be drawn next.
      int pos = Random.Range(0, list.Count);
      newList.Add(list[pos]);
      list.RemoveAt(pos);
    }

    return newList;
  }

  private List<ModelStoryCheckpoint> GetAllSelectedSong()
  {
    List<ModelStoryCheckpoint> selectedSong = viewPlaylistSongList.selectedSongs.slice().theProxy;
    return selectedSong;
  }
  #endregion

  private void AddRemoveCurrentSong()
  {
    viewPlaylistSongList.ToggleCurrentSong();
  }

  //======================================================
  // PREVIEW
  //======================================================
  public void StartPreview()
  {
    // A preview plays only for a real song that is not a locked extra; anything else stops the
    // preview. Reselecting the song already playing does not restart it.
    if (currentSong.isNull == false && currentSong.isExtraAndLocked() == false)
    {
      if (currentPlayingPreview != currentSong)
      {
        logicSpawn.play(currentSong);
        currentPlayingPreview = currentSong; 
      }
    }
    else StopPreview();
    // Runs whether or not a preview is playing.
    viewSong.animNew();
  }


  private void StopPreview()
  {
    logicSpawn.stopInstant();
    currentPlayingPreview = ModelStoryCheckpointEnum.NULL;
  }
  //======================================================
  // REFRESH
  //======================================================
  public override void refresh()
  {
    base.refresh();
    currentSong = viewPlaylistSongList.getModelSongSelected();
    if (currentSong.isNull == false)
    {
      viewSong.SetSong(currentSong);
      viewSong.refresh();
    }
    // The info panel is hidden on the random row or when nothing is selected.
    mcSongInfo.visible = isRandomSelected == false && currentSong.isNull == false;
    viewPlaylistSongList.refresh();
    refreshSCroll();
    RefreshBtnRandom();
  }



  private void refreshSCroll()
  {
    // On the random row the index stays 0, so the list scrolls back to the top.
    int index = 0;
    if (isRandomSelected == false && viewPlaylistSongList.btnGroup.selectedButton != null)
    {
      index = viewPlaylistSongList.btnGroup.getButtonIndex(viewPlaylistSongList.btnGroup.selectedButton);
    }
    index -= NUM_BEFORE_SCROLL;
    if (index < 0) index = 0;


    // For example, selecting index 12 gives 12 - 8 = 4, so the list moves to 135 - 4 *
    // DIST_BETWEEN_SONG and the thumb to 4 * indexStep.
    float gotoY = MIN_Y_LIST + index * ViewPlaylistSongList.DIST_BETWEEN_SONG * -1;
    effectGoto.gotoPos.y = gotoY;

    scrollBarGotoY = index * indexStep;

  }
  public void refreshCursor()
  {

    if (isRandomSelected)
    {
      // Fixed y for the random row; the x target is left as it was.
      viewUICursor.gotoY(148);
      viewUICursor.setEaseFromSelection();
      return;
    }

    if (viewPlaylistSongList.btnGroup.selectedButton != null)
    {
      // The button's x is local to contentMc, so the list's own x is added, plus fixed offsets of
      // 12 and 18 for the cursor.
      viewUICursor.gotoX(viewPlaylistSongList.btnGroup.selectedButton.x + contentMc.x + 12);
      viewUICursor.gotoY(viewPlaylistSongList.getYOfSelected() + 18);
      viewUICursor.setEaseFromSelection();
    }
  }

  private void RefreshBtnRandom()
  {

    // Frame 1 shows the enabled state and frame 2 the disabled state. Only the button matching the
    // current flag is then selected or deselected.
    mcRandom.gotoAndStop(isRandom ? 1 : 2);

    if (isRandom == true)
    {
      if (isRandomSelected == true)
      {
        btn_RandomEnabled.select();
      }
      else
      {
        btn_RandomEnabled.deselect();
      }
    }
    else
    {
      if (isRandomSelected == true)
      {
        btn_RandomDisabled.select();
      }
      else
      {
        btn_RandomDisabled.deselect();
      }
    }


  }

  internal void onBeat()
  {
    // Guards against beats that arrive after the screen was destroyed.
    if (destroyed) return;
    if (uiDiffPopup != null) uiDiffPopup.onBeat();
    viewSong.animNew();
    UI_Background.dance();
  }

  #region MovieClips /TextField
  public TextField txt_SongsProgression
  {
    get { return (TextField)visual.getChildByName("txt_SongsProgression"); }
  }
  public MovieClip mcPlayerView
  {
    get { return (MovieClip)visual.getChildByName("PlayerView"); }
  }
  public MovieClip okMc
  {
    get { return (MovieClip)visual.getChildByName("okMc"); }
  }
  public TextField txt_AquiredRibbons
  {
    get { return (TextField)visual.getChildByName("txt_AquiredRibbons"); }
  }
  public MovieClip multiplayersMc
  {
    get { return (MovieClip)visual.getChildByName("multiplayersMc"); }
  }
  public MovieClip multiplayersSwitchMc
  {
    get { return (MovieClip)visual.getChildByName("multiplayersSwitchMc"); }
  }
  public MovieClip optionsMc
  {
    get { return (MovieClip)visual.getChildByName("optionsMc"); }
  }
  public MovieClip contentMc
  {
    get { return (MovieClip)visual.getChildByName("contentMc"); }
  }
  public MovieClip mcSongInfo
  {
    get { return (MovieClip)visual.getChildByName("mcSongInfo"); }
  }
  public MovieClip mcRandom
  {
    get { return (MovieClip)contentMc.getChildByName("mcRandom"); }
  }
  public ButtonSelect btn_RandomEnabled
  {
    get { return (ButtonSelect)mcRandom.getChildByName("btn_RandomEnabled"); }
  }
  public ButtonSelect btn_RandomDisabled
  {
    get { return (ButtonSelect)mcRandom.getChildByName("btn_RandomDisabled"); }
  }
  public MovieClip bpBankMc
  {
    get { return (MovieClip)visual.getChildByName("bpBankMc"); }
  }
  public MovieClip bankAnimMc
  {
    get { return (MovieClip)visual.getChildByName("bankAnimMc"); }
  }
  public MovieClip scrollBarParent
  {
    get { return (MovieClip)visual.getChildByName("scrollBar"); }
  }

  public DisplayObject scrollBar
  {
    // The thumb is the first child of the scrollBar clip, not the clip itself.
    get { return scrollBarParent.getChildAt(0); }
  }
  public DisplayObject scrollBar_Base
  {
    get { return visual.getChildByName("scrollBar_Base"); }
  }
  #endregion

  /// <summary>
  /// The flag is stored on the playlist view, so the view and this screen always agree on it.
  /// </summary>
  public bool isRandom
  {
    get { return viewPlaylistSongList.isRandomized; }
    set { viewPlaylistSongList.isRandomized = value; }
  }

  #region access
  internal static void loadAndCreate()
  {
    // The screen is built only after the main menu assets have loaded.
    UI_LoadingWithTips.loadMainMenuAssets(new Callback(create));
  }

  static void create()
  {
    new UI_Practice();
  }
  #endregion
}
