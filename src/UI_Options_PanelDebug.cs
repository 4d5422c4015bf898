/*
 * Runs a debug options panel whose checkboxes flip a health flag, choose which unit-test component
 * is attached to MainGame.dummyActor, show or hide debug GameObjects, and mark story or full
 * progress as complete. refresh rebuilds each checkbox state from its live source (VersionInfo,
 * dummyActor components, scene objects, saved progress), so the display follows real state and not
 * stored booleans. LogicListScroll callbacks move the selection up or down and toggle on left or
 * right, ok in update toggles too, and each of these paths calls refresh afterwards. Unit tests
 * are exclusive: adding one first removes all five types.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

internal class UI_Options_PanelDebug : UIOption_Panel
{

  ///////CHECKBOX
  private ViewOptionCheckBox viewOptionInfiniteLives;
  private ViewOptionCheckBox viewOptionUnitNone;
  private ViewOptionCheckBox viewOptionUnitStoryMode;
  private ViewOptionCheckBox viewOptionUnitChallenge;
  private ViewOptionCheckBox viewOptionUnitPlaylist;
  private ViewOptionCheckBox viewOptionUnitPartyMode;
  private ViewOptionCheckBox viewOptionUnitChallengeLocal;
  private ViewOptionCheckBox viewOptionDisplayFPS;
  private ViewOptionCheckBox viewOptionDisplayAll;
  private ViewOptionCheckBox viewOptionCompleteGame;
  private ViewOptionCheckBox viewOptionCompleteAll;
  private MetaOptionsSettings metaGameSettings;
  private ButtonSelectGroup buttonSelect = new ButtonSelectGroup();
  /// <summary>
  /// Set to 1 by enableInput; update skips one call while it is above zero, so input in the first
  /// update after enabling is ignored.
  /// </summary>
  private uint inputDelay;
  private ViewOptionContent optionContent;
  private LogicListScroll listScroll;

  public UI_Options_PanelDebug(ViewOptionContent pOptionContent)
    : base(ModelFlashAnimationEnum.UI_OPTIONS_PANELDEBUG)
  {
    this.optionContent = pOptionContent;

    this.metaGameSettings = MetaGameProgress.instance.metaOptions.metaOptionsSettings;

    // Creation order is the buttonSelect order, so lives is index 0, the button enableInput
    // selects, and up/down follow this sequence.
    this.viewOptionInfiniteLives = this.createCheckBox(livesBtn, TextFactory.AUTO_DEBUG_LIVES);
    this.viewOptionCompleteGame = this.createCheckBox(completeGameBtn, TextFactory.AUTO_DEBUG_COMPLETE_GAME);
    this.viewOptionCompleteAll = this.createCheckBox(allAchievementsBtn, TextFactory.AUTO_DEBUG_COMPLETE_ALL);
    this.viewOptionUnitNone = this.createCheckBox(noneBtn, TextFactory.AUTO_DEBUG_UT_NONE);
    this.viewOptionUnitStoryMode = this.createCheckBox(storyModeBtn, TextFactory.AUTO_DEBUG_UT_STORY);
    this.viewOptionUnitChallenge = this.createCheckBox(challengeOnlineBtn, TextFactory.AUTO_DEBUG_UT_CHALLENGE);
    this.viewOptionUnitPlaylist = this.createCheckBox(playlistBtn, TextFactory.AUTO_DEBUG_UT_PLAYLIST);
    this.viewOptionUnitPartyMode = this.createCheckBox(partyModeBtn, TextFactory.AUTO_DEBUG_UT_PARTY);
    this.viewOptionUnitChallengeLocal = this.createCheckBox(challengeLocalBtn, TextFactory.AUTO_DEBUG_UT_CHALLENGE_LOCAL);
    this.viewOptionDisplayFPS = this.createCheckBox(fpsBtn, TextFactory.AUTO_DEBUG_DISPLAY_FPS);
    this.viewOptionDisplayAll = this.createCheckBox(allDebugDisplayBtn, TextFactory.AUTO_DEBUG_DISPLAY_ALL);

    this.listScroll = new LogicListScroll();
    this.listScroll.disabledByPopups = false;
    // These callbacks are invoked by the scroll component rather than by update, so each repeats
    // the isListeningToInput check itself.
    this.listScroll.selectUpCallback = new Callback(this.OnSelectUp);
    this.listScroll.selectDownCallback = new Callback(this.OnSelectDown);
    this.listScroll.selectLeftCallback = new Callback(this.OnSelectLeft);
    this.listScroll.selectRightCallback = new Callback(this.OnSelectRight);
    this.addComponent(this.listScroll);

    // Same double deselect as the other option panels: now and once more after a delay.
    this.buttonSelect.deselect();
    CallbackWaitEffect.addWaitCallFctToActor(this, this.buttonSelect.deselect, 3);

    // Called once here so the checkboxes show the current state as soon as the panel exists.
    this.refresh();
  }

  /// <summary>
  /// Binds a checkbox to its button and label and registers the button for navigation.
  /// </summary>
  private ViewOptionCheckBox createCheckBox(ButtonSelect btn, TextInstance txt)
  {
    ViewOptionCheckBox viewOption = new ViewOptionCheckBox(this, btn);
    viewOption.labelTextInstance = txt;
    this.buttonSelect.addButton(btn);
    return viewOption;
  }

  /// <summary>
  /// The isOn values are all written before base.refresh runs.
  /// </summary>
  public override void refresh()
  {
    viewOptionInfiniteLives.isOn = VersionInfo.DEBUG_1000HP;
    viewOptionUnitNone.isOn = hasNoUnitTest();
    viewOptionCompleteGame.isOn = MetaGameProgress.instance.metaStoryProgress.hasCompletedStoryMode;
    // Reads the same requirement that toggleCompleteAll branches on, so the box shows which branch
    // the next toggle takes.
    viewOptionCompleteAll.isOn = ModelRequirementPartyEnum.REQUIREMENT_BEAT_EVERY_RANK_S.isSatisfied();
    viewOptionUnitStoryMode.isOn = hasUnitTest(typeof(LogicUnitTestStoryMode));
    viewOptionUnitChallenge.isOn = hasUnitTest(typeof(LogicUnitTestChallengeOnline));
    viewOptionUnitPlaylist.isOn = hasUnitTest(typeof(LogicUnitTestPlaylist));
    viewOptionUnitPartyMode.isOn = hasUnitTest(typeof(LogicUnitTestPartyMode));
    viewOptionUnitChallengeLocal.isOn = hasUnitTest(typeof(LogicUnitTestChallengeLocal));
    // A name with no matching GameObject reads as off.
    viewOptionDisplayFPS.isOn = isGameObjectActive("FPSDisplay");
    viewOptionDisplayAll.isOn = isGameObjectActive("PlayerManagerDebugger");
    base.refresh();
  }

  /// <summary>
  /// Returns false when no object has this name.
  /// </summary>
  private bool isGameObjectActive(string name)
  {
    GameObject FPSDisplay = UI_Options_PanelDebug.FindObject(name);
    if (FPSDisplay == null)
    {
      return false;
    }
    return FPSDisplay.active;
  }
  /// <summary>
  /// Flips the object's active state; a missing object is ignored.
  /// </summary>
  private void toggleGameObject(string name)
  {
    GameObject FPSDisplay = UI_Options_PanelDebug.FindObject(name);
    if (FPSDisplay == null)
    {
      return;
    }
    FPSDisplay.SetActive(!FPSDisplay.active);
  }
  /// <summary>
  /// Forces the given active state; a missing object is ignored.
  /// </summary>
  private void toggleGameObject(string name, bool b)
  {
    GameObject FPSDisplay = UI_Options_PanelDebug.FindObject(name);
    if (FPSDisplay == null)
    {
      return;
    }
    FPSDisplay.SetActive(b);
  }

  /// <summary>
  /// True only when none of the five unit-test types is attached, which is the state the none
  /// checkbox shows.
  /// </summary>
  private bool hasNoUnitTest()
  {
    if (hasUnitTest(typeof(LogicUnitTestStoryMode)))
    {
      return false;
    }
    if (hasUnitTest(typeof(LogicUnitTestChallengeOnline)))
    {
      return false;
    }
    if (hasUnitTest(typeof(LogicUnitTestPlaylist)))
    {
      return false;
    }
    if (hasUnitTest(typeof(LogicUnitTestPartyMode)))
    {
      return false;
    }
    if (hasUnitTest(typeof(LogicUnitTestChallengeLocal)))
    {
      return false;
    }
    return true;
  }
  private bool hasUnitTest(System.Type type)
  {
    // A component counts as present whenever getComponent returns non-null for its type.
    ActorComponent logicUnitTest = MainGame.dummyActor.getComponent(type);
    if (logicUnitTest == null)
    {
      return false;
    }
    return true;
  }

  public override void update()
  {
    base.update();
    if (!isListeningToInput)
    {
      return;
    }
    // One call is consumed per update until the delay reaches 0.
    if (inputDelay > 0)
    {
      inputDelay--;
      return;
    }
    if (InputManager.inputBack())
    {
      this.enableInput(false);
      this.buttonSelect.deselect();
      ModelSoundEnum.playUIBackSound();
      this.optionContent.CloseContentCallback.DoCallback();
    }
    if (InputManager.inputOk())
    {
      // Ok toggles the selected setting exactly as left or right would.
      checkToToggleSettings(0);
      ModelSoundEnum.playUIOkSoundSmall();
      refresh();
    }
  }

  private void OnSelectUp()
  {
    if (!isListeningToInput)
    {
      return;
    }
    this.buttonSelect.selectPrev();
    ModelSoundEnum.playRandomUIMove();
    this.refresh();
  }
  private void OnSelectDown()
  {
    if (!isListeningToInput)
    {
      return;
    }
    this.buttonSelect.selectNext();
    ModelSoundEnum.playRandomUIMove();
    this.refresh();
  }
  private void OnSelectLeft()
  {
    if (!isListeningToInput)
    {
      return;
    }
    checkToToggleSettings(-1);
    ModelSoundEnum.playUIOkSoundSmall();
    refresh();
  }
  private void OnSelectRight()
  {
    if (!isListeningToInput)
    {
      return;
    }
    checkToToggleSettings(1);
    ModelSoundEnum.playUIOkSoundSmall();
    refresh();
  }

  /// <summary>
  /// Each branch flips or replaces its setting whatever the sign of mod, so left, right and ok give
  /// the same result. Choosing a unit-test button that is already active removes it and attaches a
  /// new instance instead of switching it off; only the none button clears all tests.
  /// </summary>
  private void checkToToggleSettings(int mod)
  {
    if (this.buttonSelect.selectedButton == livesBtn)
    {
      VersionInfo.DEBUG_1000HP = !VersionInfo.DEBUG_1000HP;
    }
    if (this.buttonSelect.selectedButton == noneBtn)
    {
      addUnitTest(null);
    }
    if (this.buttonSelect.selectedButton == storyModeBtn)
    {
      addUnitTest(new LogicUnitTestStoryMode());
    }
    if (this.buttonSelect.selectedButton == challengeOnlineBtn)
    {
      addUnitTest(new LogicUnitTestChallengeOnline());
    }
    if (this.buttonSelect.selectedButton == playlistBtn)
    {
      addUnitTest(new LogicUnitTestPlaylist());
    }
    if (this.buttonSelect.selectedButton == partyModeBtn)
    {
      addUnitTest(new LogicUnitTestPartyMode());
    }
    if (this.buttonSelect.selectedButton == challengeLocalBtn)
    {
      addUnitTest(new LogicUnitTestChallengeLocal());
    }
    if (this.buttonSelect.selectedButton == fpsBtn)
    {
      toggleGameObject("FPSDisplay");
    }
    if (this.buttonSelect.selectedButton == allDebugDisplayBtn)
    {
      toggleAllDisplay();
    }
    if (this.buttonSelect.selectedButton == completeGameBtn)
    {
      toggleCompleteGame();
    }
    if (this.buttonSelect.selectedButton == allAchievementsBtn)
    {
      toggleCompleteAll();
    }

  }

  /// <summary>
  /// If the rank requirement is met, all progress is cleared through Clear, not just achievements;
  /// otherwise every achievement is completed.
  /// </summary>
  private void toggleCompleteAll()
  {
    if (ModelRequirementPartyEnum.REQUIREMENT_BEAT_EVERY_RANK_S.isSatisfied())
    {
      MetaGameProgress.instance.Clear();
    }
    else
    {
      MetaGameProgress.instance.DEBUG_CompleteAllAchievement();
    }
  }

  private void toggleCompleteGame()
  {
    MetaGameProgress.instance.metaStoryProgress.hasCompletedStoryMode = !MetaGameProgress.instance.metaStoryProgress.hasCompletedStoryMode;
    // Refreshes the UI manager so other screens pick up the changed story flag.
    UIBase.manager.refresh();
  }

  private void toggleAllDisplay()
  {
    // The new state comes from PlayerManagerDebugger alone and is applied to all four objects, so
    // if OnScreenLog was on while PlayerManagerDebugger was off, one toggle turns all four on.
    bool b = !isGameObjectActive("PlayerManagerDebugger");
    toggleGameObject("PlayerManagerDebugger", b);
    toggleGameObject("OnScreenLog", b);
    toggleGameObject("NetworkDebugger", b);
    toggleGameObject("AssetBundlesDebugger", b);
  }



  /// <summary>
  /// Clears every test first; null leaves the actor with no unit test.
  /// </summary>
  private void addUnitTest(ActorComponent pActorComponent)
  {
    removeAllUnitTest();
    if (pActorComponent == null)
    {
      return;
    }
    MainGame.dummyActor.addComponent(pActorComponent);
  }

  private void removeAllUnitTest()
  {
    MainGame.dummyActor.destroyAndRemoveAllComponent(typeof(LogicUnitTestStoryMode));
    MainGame.dummyActor.destroyAndRemoveAllComponent(typeof(LogicUnitTestChallengeOnline));
    MainGame.dummyActor.destroyAndRemoveAllComponent(typeof(LogicUnitTestPlaylist));
    MainGame.dummyActor.destroyAndRemoveAllComponent(typeof(LogicUnitTestPartyMode));
    MainGame.dummyActor.destroyAndRemoveAllComponent(typeof(LogicUnitTestChallengeLocal));
  }

  public override void enableInput(bool b)
  {
    base.enableInput(b);
    this.buttonSelect.selectButtonFromIndex(0);
    // Makes update ignore input in the call right after enabling.
    this.inputDelay = 1;
  }
  public override ButtonSelect getSelectedButton()
  {
    return this.buttonSelect.selectedButton;
  }


  /// <summary>
  /// Each of these buttons is looked up by name on every access.
  /// </summary>
  public ButtonSelect livesBtn
  {
    get
    {
      return (ButtonSelect)this.visual.getChildByName("livesBtn");
    }
  }
  public ButtonSelect completeGameBtn
  {
    get
    {
      return (ButtonSelect)this.visual.getChildByName("completeGameBtn");
    }
  }
  public ButtonSelect allAchievementsBtn
  {
    get
    {
      return (ButtonSelect)this.visual.getChildByName("allAchievementsBtn");
    }
  }
  public ButtonSelect noneBtn
  {
    get
    {
      return (ButtonSelect)this.visual.getChildByName("noneBtn");
    }
  }
  public ButtonSelect storyModeBtn
  {
    get
    {
      return (ButtonSelect)this.visual.getChildByName("storyModeBtn");
    }
  }
  public ButtonSelect challengeOnlineBtn
  {
    get
    {
      return (ButtonSelect)this.visual.getChildByName("challengeOnlineBtn");
    }
  }
  public ButtonSelect playlistBtn
  {
    get
    {
      return (ButtonSelect)this.visual.getChildByName("playlistBtn");
    }
  }
  public ButtonSelect partyModeBtn
  {
    get
    {
      return (ButtonSelect)this.visual.getChildByName("partyModeBtn");
    }
  }
  public ButtonSelect challengeLocalBtn
  {
    get
    {
      return (ButtonSelect)this.visual.getChildByName("challengeLocalBtn");
    }
  }
  public ButtonSelect fpsBtn
  {
    get
    {
      return (ButtonSelect)this.visual.getChildByName("fpsBtn");
    }
  }
  public ButtonSelect allDebugDisplayBtn
  {
    get
    {
      return (ButtonSelect)this.visual.getChildByName("allDebugDisplayBtn");
    }
  }

  /// <summary>
  /// Resources.FindObjectsOfTypeAll also returns inactive objects, which lets hidden debug displays
  /// be found and switched back on; it can also return loaded assets such as prefabs, and the first
  /// object whose name matches is returned.
  /// </summary>
  public static GameObject FindObject(string name)
  {
    UnityEngine.Object[] objArray = Resources.FindObjectsOfTypeAll(typeof(GameObject));
    for (int i = 0; i < objArray.Length; i++)
    {
      if (objArray[i].name == name)
      {
        return objArray[i] as GameObject;
      }
    }
    return null;
  }
}
