/*
 * Runs the controls options panel: four player rows, each with none, key, controller and remap
 * buttons, plus a control-map view that takes over navigation while it has focus. The constructor
 * builds the rows in player order and registers their buttons in one ButtonSelectGroup and in
 * viewsControlPlayer, whose index order defines up/down movement. On update, back and direction
 * inputs pick a target button through getNextUpDownBtn or getNextLeftRight, select it and call
 * refresh. refresh points the map at the MetaPlayer of the row that owns the selected button, and
 * while the map is focused it scrolls the panel from the map's scroll bar.
 */
using System;
using Assets.Plugins.jalvelix;
using Rewired;
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_Options_Controls : UIOption_Panel
{
  /// <summary>
  /// Map view for the selected row's player; while focused it supplies the navigation targets and
  /// the scroll position, and while editing it owns all input.
  /// </summary>
  private ViewOptionControlMap viewOptionControlMap;
  public ButtonSelectGroup buttonSelectGroup = new ButtonSelectGroup();
  /// <summary>
  /// Multiplier on the map's scroll-bar y in refresh; a scroll bar at 0.5 with speed 200 gives a
  /// target y of 100.
  /// </summary>
  public float scrollSpeed;
  /// <summary>
  /// Ease-out mover whose display and y goal are reset on every refresh.
  /// </summary>
  private EffectGotoEaseOutUI logicGoto;
  /// <summary>
  /// Rows in push order, player 1 at index 0 to player 4 at index 3; up/down navigation steps
  /// through this order.
  /// </summary>
  private VectorFlash<ViewOptionControlTypePlayer> viewsControlPlayer = new VectorFlash<ViewOptionControlTypePlayer>();
  /// <summary>
  /// Its CloseContentCallback fires when back is pressed outside the map.
  /// </summary>
  private ViewOptionContent optionContent;


  public UI_Options_Controls(ViewOptionContent pOptionContent) : base(ModelFlashAnimationEnum.UI_OPTIONS_CONTROLS_ANIM)
  {
    this.optionContent = pOptionContent;

    this.logicGoto = EffectGotoEaseOutUI.addToActor(this, 0, 0, this.visual);
    this.addComponent(this.logicGoto);

    // Creation order fixes the row indices used by getNextUpDownBtn and by the index-0 fallback in
    // getViewControlTypeOfModelplayer.
    this.createPlayerControlType(this.player1Mc, ModelPlayerEnum.PLAYER_1);
    this.createPlayerControlType(this.player2Mc, ModelPlayerEnum.PLAYER_2);
    this.createPlayerControlType(this.player3Mc, ModelPlayerEnum.PLAYER_3);
    this.createPlayerControlType(this.player4Mc, ModelPlayerEnum.PLAYER_4);

    this.viewOptionControlMap = new ViewOptionControlMap(this, controlMapMc);

    // Deselected now and again through a delayed callback, so any selection made in the meantime
    // is cleared as well.
    this.buttonSelectGroup.deselect();
    CallbackWaitEffect.addWaitCallFctToActor(this, this.buttonSelectGroup.deselect, 3);
  }



  /// <summary>
  /// Buttons are added left to right (none, key, controller, remap), which is the order
  /// getNextLeftRight walks.
  /// </summary>
  private ViewOptionControlTypePlayer createPlayerControlType(MovieClip visual, ModelPlayer model)
  {
    ViewOptionControlTypePlayer viewOtionController = new ViewOptionControlTypePlayer(this, visual, model);
    this.buttonSelectGroup.addButton(viewOtionController.noneBtn);
    this.buttonSelectGroup.addButton(viewOtionController.keyBtn);
    this.buttonSelectGroup.addButton(viewOtionController.controllerBtn);
    this.buttonSelectGroup.addButton(viewOtionController.remapBtn);
    this.viewsControlPlayer.push(viewOtionController);
    return viewOtionController;
  }


  public override void refresh()
  {
    base.refresh();
    // Retargeted to the parent each time, so the whole panel container moves rather than the
    // panel's own clip.
    this.logicGoto.display = visual.parent;
    // Reset first, so when the map loses focus the panel eases back to y 0.
    this.logicGoto.gotoPos.y = 0;
    if (this.viewOptionControlMap.isFocused())
    {
      this.logicGoto.gotoPos.y = this.viewOptionControlMap.getYOfScrollBar() * this.scrollSpeed;
    }


    // Null when nothing is selected, for example right after deselect; the map's player is then
    // left as it was.
    ViewOptionControlTypePlayer v = this.getViewControlTypeOfBtn(buttonSelectGroup.selectedButton);
    if (v != null)
    {
      this.viewOptionControlMap.metaPlayer = PlayerManager.instance.getFromModel(v.modelPlayer);
      this.viewOptionControlMap.refresh();
    }
  }

  public override void update()
  {
    base.update();
    // Nothing reacts until input is enabled.
    if (!this.isListeningToInput)
    {
      return;
    }

    if (this.isEditing())
    {
      return;//let the viewOptionControlMap do all the work
    }


    // Back inside the map returns to the control-type buttons; back outside it disables input and
    // closes the content.
    if (InputManager.inputBack())
    {
      if (this.viewOptionControlMap.isFocused())
      {
        this.focusBackToControlType();
      }
      else
      {
        this.enableInput(false);
        this.buttonSelectGroup.deselect();
        this.optionContent.CloseContentCallback.DoCallback();
      }

      ModelSoundEnum.playUIBackSound();
    }
    // Each direction is checked separately, so several pressed in the same update are applied one
    // after another.
    if (InputManager.inputUiUp())
    {
      this.buttonSelectGroup.selectButton(this.getNextUpDownBtn(-1));
      ModelSoundEnum.playRandomUIMove();
      this.refresh();
    }
    if (InputManager.inputUiDown())
    {
      this.buttonSelectGroup.selectButton(this.getNextUpDownBtn(1));
      ModelSoundEnum.playRandomUIMove();
      this.refresh();
    }
    if (InputManager.inputUiLeft())
    {
      this.buttonSelectGroup.selectButton(this.getNextLeftRight(-1));
      ModelSoundEnum.playRandomUIMove();
      this.refresh();
    }
    if (InputManager.inputUiRight())
    {
      this.buttonSelectGroup.selectButton(this.getNextLeftRight(1));
      ModelSoundEnum.playRandomUIMove();
      this.refresh();
    }
  }

  private bool isEditing()
  {
    return this.viewOptionControlMap.isEditing();
  }
  /// <summary>
  /// Steps one button within the current row and clamps at both ends: from key with -1 it returns
  /// none, from none it stays on none, and from remap with +1 it stays on remap. A mod of 0 falls
  /// through and returns the current button.
  /// </summary>
  public ButtonSelect getNextLeftRight(int mod)
  {
    if (viewOptionControlMap.isFocused())
    {
      return this.viewOptionControlMap.getLeftRight(mod);
    }
    ViewOptionControlTypePlayer currentviewOptionControlTypePlayer = this.getViewControlTypeOfBtn(this.buttonSelectGroup.selectedButton);
    if (mod < 0)
    {

      if (this.buttonSelectGroup.selectedButton == currentviewOptionControlTypePlayer.noneBtn)
      {
        return currentviewOptionControlTypePlayer.noneBtn;
      }
      if (this.buttonSelectGroup.selectedButton == currentviewOptionControlTypePlayer.keyBtn)
      {
        return currentviewOptionControlTypePlayer.noneBtn;
      }
      if (this.buttonSelectGroup.selectedButton == currentviewOptionControlTypePlayer.controllerBtn)
      {
        return currentviewOptionControlTypePlayer.keyBtn;
      }
      if (this.buttonSelectGroup.selectedButton == currentviewOptionControlTypePlayer.remapBtn)
      {
        return currentviewOptionControlTypePlayer.controllerBtn;
      }
    }
    if (mod > 0)
    {
      if (this.buttonSelectGroup.selectedButton == currentviewOptionControlTypePlayer.noneBtn)
      {
        return currentviewOptionControlTypePlayer.keyBtn;
      }
      if (this.buttonSelectGroup.selectedButton == currentviewOptionControlTypePlayer.keyBtn)
      {
        return currentviewOptionControlTypePlayer.controllerBtn;
      }
      if (this.buttonSelectGroup.selectedButton == currentviewOptionControlTypePlayer.controllerBtn)
      {
        return currentviewOptionControlTypePlayer.remapBtn;
      }
      if (this.buttonSelectGroup.selectedButton == currentviewOptionControlTypePlayer.remapBtn)
      {
        return currentviewOptionControlTypePlayer.remapBtn;
      }
    }
    return this.buttonSelectGroup.selectedButton;
  }

  /// <summary>
  /// Keeps the same column and moves to the adjacent row. With row index 1's controller button
  /// selected and mod -1, i is 0 and player 1's controller button is returned; an index below 0 or
  /// past the last row returns the current button, so there is no wrapping.
  /// </summary>
  public ButtonSelect getNextUpDownBtn(int mod)
  {
    if (viewOptionControlMap.isFocused())
    {
      return this.viewOptionControlMap.getUpDown(mod);
    }
    ViewOptionControlTypePlayer currentviewOptionControlTypePlayer = this.getViewControlTypeOfBtn(this.buttonSelectGroup.selectedButton);
    int i = this.getIndexOfViewControlType(currentviewOptionControlTypePlayer) + mod;
    if (i < 0)
    {
      return this.buttonSelectGroup.selectedButton;
    }
    if (i >= this.viewsControlPlayer.Length)
    {
      return this.buttonSelectGroup.selectedButton;
    }

    ViewOptionControlTypePlayer v = this.viewsControlPlayer[i];
    if (this.buttonSelectGroup.selectedButton == currentviewOptionControlTypePlayer.noneBtn)
    {
      return v.noneBtn;
    }
    if (this.buttonSelectGroup.selectedButton == currentviewOptionControlTypePlayer.keyBtn)
    {
      return v.keyBtn;
    }
    if (this.buttonSelectGroup.selectedButton == currentviewOptionControlTypePlayer.controllerBtn)
    {
      return v.controllerBtn;
    }
    if (this.buttonSelectGroup.selectedButton == currentviewOptionControlTypePlayer.remapBtn)
    {
      return v.remapBtn;
    }


    return this.buttonSelectGroup.selectedButton;
  }

  /// <summary>
  /// Defers focusOnControlRemap through CallbackWaitEffect instead of calling it now.
  /// </summary>
  public void focusOnControlRemap1Onesec()
  {
    CallbackWaitEffect.addWaitCallFctToActor(this, this.focusOnControlRemap, 2);
  }

  public void focusOnControlRemap()
  {
    // Focus goes to the map first so the following refresh takes the map-focused scroll branch.
    this.viewOptionControlMap.focus(this);
    ModelSoundEnum.playUIOkSoundSmall();
    this.refresh();
  }

  /// <summary>
  /// Selects the remap button of the row whose model matches the map's current player.
  /// </summary>
  public void focusBackToControlType()
  {
    ViewOptionControlTypePlayer v = this.getViewControlTypeOfModelplayer(viewOptionControlMap.metaPlayer.modelPlayer);
    this.buttonSelectGroup.selectButton(v.remapBtn);
    ModelSoundEnum.playUIBackSound();
    this.refresh();
  }

  public int getIndexOfViewControlType(ViewOptionControlTypePlayer v)
  {
    return this.viewsControlPlayer.IndexOf(v);
  }
  /// <summary>
  /// Linear search by isEquals; with no match it returns row 0, so it never yields null while rows
  /// exist.
  /// </summary>
  public ViewOptionControlTypePlayer getViewControlTypeOfModelplayer(ModelPlayer model)
  {
    for (int i = 0; i < this.viewsControlPlayer.length; i++)
    {
      ViewOptionControlTypePlayer v = this.viewsControlPlayer[i];
      if (v.modelPlayer.isEquals(model))
      {
        return v;
      }
    }

    return this.viewsControlPlayer[0];
  }
  /// <summary>
  /// Returns the row containing b among its four buttons, or null when no row holds it.
  /// </summary>
  public ViewOptionControlTypePlayer getViewControlTypeOfBtn(ButtonSelect b)
  {
    for (int i = 0; i < this.viewsControlPlayer.length; i++)
    {
      ViewOptionControlTypePlayer v = this.viewsControlPlayer[i];
      if (v.noneBtn == b)
      {
        return v;
      }
      if (v.keyBtn == b)
      {
        return v;
      }
      if (v.controllerBtn == b)
      {
        return v;
      }
      if (v.remapBtn == b)
      {
        return v;
      }
    }

    return null;
  }
  public override ButtonSelect getSelectedButton()
  {
    return this.buttonSelectGroup.selectedButton;
  }

  /// <summary>
  /// For both true and false, selection moves to index 0 of the group (player 1's none button by
  /// add order) and enabled is set false.
  /// </summary>
  public override void enableInput(bool b)
  {
    base.enableInput(b);
    this.buttonSelectGroup.selectButtonFromIndex(0);
    this.enabled = false;
  }



  /// <summary>
  /// Each of these child clips is looked up by name on every access.
  /// </summary>
  public MovieClip player1Mc
  {
    get
    {
      return (MovieClip)this.visual.getChildByName("player1Mc");
    }
  }
  public MovieClip player2Mc
  {
    get
    {
      return (MovieClip)this.visual.getChildByName("player2Mc");
    }
  }
  public MovieClip player3Mc
  {
    get
    {
      return (MovieClip)this.visual.getChildByName("player3Mc");
    }
  }
  public MovieClip player4Mc
  {
    get
    {
      return (MovieClip)this.visual.getChildByName("player4Mc");
    }
  }
  public MovieClip controlMapMc
  {
    get
    {
      return (MovieClip)this.visual.getChildByName("controlMapMc");
    }
  }
}
