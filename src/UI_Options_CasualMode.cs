/*
 * Options panel with a single checkbox that flips the assist-mode setting in the saved options. A
 * mouse click, OK, left or right each flips it while the assist button is selected, then refresh
 * copies the setting into the checkbox. Back locks input, saves only if something changed, and
 * calls the option content's close callback. enableInput selects the first button and sets a
 * one-update input delay.
 */
using System;


using flash.text;
using flash.display;



using Rewired;
internal class UI_Options_CasualMode : UIOption_Panel
{
    #region MOVIE CLIPS
    public ButtonSelect assistModeBtn { get { return ((visual.getChildByName("assistModeBtn")) as ButtonSelect); } }
    public TextField AUTO_CASUAL_MODE_DESC { get { return ((visual.getChildByName("AUTO_CASUAL_MODE_DESC")) as TextField); } }
    #endregion
    
    private ViewOptionCheckBox viewOptionCasualModeOn;
    
    
    
    private MetaOptionsSettings metaGameSettings;
    
    /// <summary>
    /// The group holds only assistModeBtn, so index 0 is always that button.
    /// </summary>
    private ButtonSelectGroup buttonSelect = new ButtonSelectGroup();
    
    /// <summary>
    /// Number of updates whose input is skipped; enableInput sets it to 1.
    /// </summary>
    private uint inputDelay;
    
    /// <summary>
    /// Set by any toggle; back saves the game only when it is true.
    /// </summary>
    private bool anySettingChanged;
    ViewOptionContent optionContent;
    #region CTOR
    public UI_Options_CasualMode(ViewOptionContent pOptionContent) : base(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.UI_OPTIONS_CASUALMODE)
    {
        optionContent = pOptionContent;
        metaGameSettings = MetaGameProgress.instance.metaOptions.metaOptionsSettings;
        viewOptionCasualModeOn = new ViewOptionCheckBox(this, this.assistModeBtn);
        viewOptionCasualModeOn.labelTextInstance = TextFactory.AUTO_OPTION_CASUAL_MODE_MENU_OPTION;
        buttonSelect.addButton(assistModeBtn);
        buttonSelect.deselect();
        // The group is deselected now and again after a wait of 3.0.
        CallbackWaitEffect.addWaitCallFctToActor(this, new Callback(buttonSelect.deselect), 3.0F);
        AUTO_CASUAL_MODE_DESC.lineSpacing = 15f;
        AUTO_CASUAL_MODE_DESC.characterSpacing = 5f;
        AUTO_CASUAL_MODE_DESC.PATCH_forceSingleLine = false;
        initMouseOnAllBtns();        
        refresh();
    }
    #endregion
    #region REFRESH
    public override void refresh()
    {
        // The checkbox state is copied from the setting before base.refresh, so the checkbox
        // always reflects the stored value.
        viewOptionCasualModeOn.isOn = metaGameSettings.assistModeEnabled;
        base.refresh();
    }
    #endregion
    void initMouseOnAllBtns()
    {
        for (int i = 0; i < buttonSelect.Length; i++)
        {
            ButtonSelect b = buttonSelect.getButton(i);
            registerClick(b, onMouseClick);
            b.addEventListener(MouseEvent.MOUSE_OVER, onOver);
        }
    }

    void onMouseClick()
    {
        // Clicks toggle only when the assist button is the selected one.
        if (buttonSelect.selectedButton != assistModeBtn) return;
        checkToToggleSettings(0);
        ModelSoundEnum.playUIOkSoundSmall();
        refresh();
    }

    void onOver(FlashEvent obj)
    {
        // Hover is ignored while the mouse is down, for non-button targets, for the
        // already-selected button, and for buttons outside the group.
        if ((KeyManager.IsMouseDown())) return;
        ButtonSelect b = (obj.target as ButtonSelect);
        if ((b == null)) return;
        if ((buttonSelect.selectedButton == b)) return;
        int id = buttonSelect.getButtonIndex(b);
        if ((id == -1)) return;
        buttonSelect.selectButton(b);
        ModelSoundEnum.playRandomUIMove();
        PlayerManager.instance.SetNavVibrationToAllPlayers();
        refresh();
    }
    
    public override void update()
    {
        base.update();
        if (!isListeningToInput) return;
        // Skips this update and counts down, so input waits one update after enableInput.
        if (inputDelay > 0U)
        {
            this.inputDelay--;
            return;
        }
        if (InputManager.inputBack())
        {
            this.enableInput(false); buttonSelect.deselect();
            ModelSoundEnum.playUIBackSound();
            // Saves only when a toggle happened since the panel opened.
            if ((this.anySettingChanged))
            {
                SaveGameManager.instance.Save();
            }
            optionContent.CloseContentCallback.DoCallback();
        }
        if (InputManager.inputOk())
        {
            checkToToggleSettings(0);
            ModelSoundEnum.playUIOkSoundSmall(); refresh();
        }
    }

    void OnSelectUp() {  }

    void OnSelectDown() {  }
    
    /// <summary>
    /// Left and right both flip the setting; the direction argument does not change the result.
    /// </summary>
    void OnSelectLeft()
    {
        if (isListeningToInput)
        {
            checkToToggleSettings(-1);
            ModelSoundEnum.playUIOkSoundSmall(); refresh(); }
    }

    void OnSelectRight() {
        if (isListeningToInput)
        {
            checkToToggleSettings(1);
            ModelSoundEnum.playUIOkSoundSmall(); refresh(); }
    }
    
    /// <summary>
    /// Flips assistModeEnabled and marks a change, but only while the assist button is selected.
    /// </summary>
    void checkToToggleSettings(int mod)
    {
        if (buttonSelect.selectedButton == assistModeBtn)
        {
            metaGameSettings.assistModeEnabled = !metaGameSettings.assistModeEnabled;
            anySettingChanged = true;
        }
    }
    internal override void unselectButton()
    {
        base.unselectButton(); buttonSelect.deselect();
    }

    public override void enableInput(bool b)
    {
        // Selects the first button whether input is being enabled or disabled, and always sets the
        // one-update delay.
        base.enableInput(b); buttonSelect.selectButtonFromIndex(0); this.inputDelay = 1;
    }

    public override ButtonSelect getSelectedButton()
    {
        return buttonSelect.selectedButton;
    }
}
