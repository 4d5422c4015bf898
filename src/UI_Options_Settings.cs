/*
 * Drives the settings panel: music and sfx sliders, rumble and photosensitive check boxes, a
 * language drop-down, and fullscreen, resolution and apply rows. Every edit goes straight into the
 * shared MetaOptionsSettings. refresh then copies those values back into the views, shows the
 * apply button only while the pending screen settings differ from the current ones, and scrolls
 * the panel toward the selected row. Keys and pad arrive through LogicListScroll and update; mouse
 * clicks and drags act only at x 500 or more. Back saves only if anySettingChanged is set, then
 * hands focus back through the content's CloseContentCallback.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;
using Rewired;
using UnityEngine;

public class UI_Options_Settings : UIOption_Panel
{
	ViewOptionSlider viewOptionMusicSlider;
	ViewOptionSlider viewOptionSfxSlider;
	ViewOptionCheckBox viewOptionRumbleEnabled;
	ViewOptionDropDown viewOptionLanguage;
	ViewOptionCheckBox viewOptionPhotoSensitive;

    ViewOptionCheckBox viewOptionFullscreen;
    ViewOptionDropDownResolutions viewOptionResolution;

	/// <summary>
	/// The order of addButton calls is the up and down navigation order.
	/// </summary>
	ButtonSelectGroup buttonSelect;
	MetaOptionsSettings metaGameSettings;
	EffectGotoEaseOutUI logicGoto;

	LogicListScroll listScroll;
	JukeboxSfxComponent sfx;


    /// <summary>
    /// Scales the scroll offsets in refresh; with 0.5 the language row's -200 becomes -100.
    /// </summary>
    public float scrollSpeed = 1;
    ViewOptionContent optionContent;

    /// <summary>
    /// Set to 1 by enableInput, so update skips its input checks for one frame.
    /// </summary>
    uint inputDelay;
    /// <summary>
    /// Gates the save on back. Toggling fullscreen or stepping the resolution does not set it;
    /// ApplyVideoSettings does.
    /// </summary>
    bool anySettingChanged;

    public UI_Options_Settings(ViewOptionContent pOptionContent)
		: base(ModelFlashAnimationEnum.UI_OPTIONS_SETTINGS_ANIM)
	{
        optionContent = pOptionContent;
		logicGoto = EffectGotoEaseOutUI.addToActor(this, 0, 0, visual);
		addComponent(logicGoto);

		viewOptionMusicSlider = new ViewOptionSlider (this, musicBtn);
		viewOptionSfxSlider = new ViewOptionSlider (this, sfxBtn);
		viewOptionRumbleEnabled = new ViewOptionCheckBox (this, rumbleBtn);
		viewOptionPhotoSensitive = new ViewOptionCheckBox (this, whiteFlashBtn);
		viewOptionLanguage = new ViewOptionDropDown (this, languageBtn);

		viewOptionSfxSlider.labelTextInstance = TextFactory.ID_OPTION_SFX;
		viewOptionMusicSlider.labelTextInstance = TextFactory.ID_OPTION_MUSIC;
		viewOptionRumbleEnabled.labelTextInstance = TextFactory.ID_OPTION_RUMBLE_ENABLED;
		viewOptionLanguage.labelTextInstance = TextFactory.ID_OPTION_LANGUAGE;
		viewOptionPhotoSensitive.labelTextInstance = TextFactory.ID_OPTION_SCREEN_WHITE_FLASH;


        viewOptionFullscreen = new ViewOptionCheckBox(this, fullscreenBtn);
        viewOptionResolution = new ViewOptionDropDownResolutions(this, resolutionBtn);

        
        viewOptionFullscreen.labelTextInstance = TextFactory.ID_OPTION_FULLSCREEN;
        viewOptionResolution.labelTextInstance = TextFactory.ID_OPTION_RESOLUTION;

        applyChangesBtn.visible = false;

        buttonSelect = new ButtonSelectGroup();
		buttonSelect.addButton (musicBtn);
		buttonSelect.addButton (sfxBtn);
        buttonSelect.addButton(fullscreenBtn);
        buttonSelect.addButton(resolutionBtn);
        buttonSelect.addButton (languageBtn);
		buttonSelect.addButton (rumbleBtn);
		buttonSelect.addButton (whiteFlashBtn);
        // The apply row is in the group even while hidden, so arrow navigation can still reach it.
        buttonSelect.addButton(applyChangesBtn);
        buttonSelect.deselect();

		listScroll = new LogicListScroll();
		listScroll.disabledByPopups= false;
		listScroll.selectUpCallback = new Callback (OnSelectUp);
		listScroll.selectDownCallback = new Callback (OnSelectDown);
		listScroll.selectLeftCallback = new Callback (OnSelectLeft);
		listScroll.selectRightCallback = new Callback (OnSelectRight);
        addComponent(listScroll);
        // Deselects again after a wait of 3, on top of the deselect above.
        CallbackWaitEffect.addWaitCallFctToActor(this, buttonSelect.deselect, 3);

        metaGameSettings = MetaGameProgress.instance.metaOptions.metaOptionsSettings;
        anySettingChanged = false;
        // Each row gets two handlers: a click runs onMouseClick on the current selection, and
        // hovering selects that row through onOver.
        initMouseOnAllBtns();
    }

    private void initMouseOnAllBtns()
    {
        for (int i = 0; i < buttonSelect.Length; i++)
        {
            ButtonSelect btn = buttonSelect.getButton(i);
            registerClick(btn, onMouseClick);
            registerEventWithCallback(btn, MouseEvent.MOUSE_OVER, new Callback<ButtonSelect>(onOver, btn));
        }
    }

    void onOver(ButtonSelect btn)
    {
        if(KeyManager.IsMouseDown())
        {
            return; // Evite les problemes pour les sliders.
        }
        if(btn == null)
        {
            return;
        }

        // Hovering the row that is already selected, or a button outside the group, changes
        // nothing.
        if(buttonSelect.selectedButton == btn)
        {
            return;
        }

        int settingIndex = buttonSelect.getButtonIndex(btn);

        if (settingIndex == -1) return;
        buttonSelect.selectButton(btn);
        ModelSoundEnum.playRandomUIMove();
        PlayerManager.instance.SetNavVibrationToAllPlayers();
        refresh();
    }

    /// <summary>
    /// Runs on every frame a press is held at x 500 or more. It maps x 690..956 to 0..1 and adds
    /// 0.1; for example x 823 gives 133/266 + 0.1 = 0.6. Rows other than music and sfx are left
    /// alone.
    /// </summary>
    void checkToUpdateVolumesWithMouse()
    {
        if(!KeyManager.IsMouseDown())
        {
            return;
        }
        if(KeyManager.mousePos.x < 500)
        {
            return;
        }
        float prct = getPrct(690, KeyManager.mousePos.x, 956) + 0.1f;

        if (buttonSelect.selectedButton == musicBtn)
        {
            metaGameSettings.setMusicVolume(prct);
            anySettingChanged = true;
        }else if (buttonSelect.selectedButton == sfxBtn)
        {
            metaGameSettings.setSfxVolume(prct);
            anySettingChanged = true;
        }
        refresh();
    }

	override public void update ()
	{
		base.update ();
        // Placed before the input gate, so slider drags work even while input is off or delayed.
        checkToUpdateVolumesWithMouse();

        if (!isListeningToInput)
			return;

        if (inputDelay > 0)
        {
            inputDelay--;
            return;
        }

		if (InputManager.inputBack ())
		{
			// enableInput re-selects index 0, so deselect must come after it for the back exit to
			// leave no row selected.
			enableInput (false);
			buttonSelect.deselect ();
			ModelSoundEnum.playUIBackSound();

            if (anySettingChanged)
            {
                SaveGameManager.instance.Save();
            }
            optionContent.CloseContentCallback.DoCallback();
		}
        if (InputManager.inputOk())
        {
            // Mod 0 toggles a check box or fullscreen. On sliders, language and resolution it
            // passes a step of 0. onOk then applies video settings when the resolution or apply
            // row is selected.
            checkToToggleSettings(0);
            onOk();
        }
	}

	void onMouseClick()
	{
        if(KeyManager.mousePos.x < 500)
        {
            return;
        }

		// Right of 835 steps forward, anything else steps back; for example x 900 on the language
		// row calls nextLanguage(1).
		int settingMod = KeyManager.mousePos.x > 835 ? 1 : -1;

        if(buttonSelect.selectedButton == whiteFlashBtn)
        {
            settingMod = 0;
        }
        if (buttonSelect.selectedButton == rumbleBtn)
        {
            settingMod = 0;
        }

        if (buttonSelect.selectedButton == fullscreenBtn)
        {
            settingMod = 0;
        }

        // Same mapping as the drag code: x 956 gives 1.1 and x 690 gives 0.1.
        float prct = getPrct(690, KeyManager.mousePos.x, 956) + 0.1f;
        if (buttonSelect.selectedButton == musicBtn)
        {
            metaGameSettings.setMusicVolume(prct);
            anySettingChanged = true;
        }else if (buttonSelect.selectedButton == sfxBtn)
        {
            metaGameSettings.setSfxVolume(prct);
            anySettingChanged = true;
        }else
        {
            checkToToggleSettings(settingMod);
        }
        onOk();
	}

    /// <summary>
    /// Returns (value - min) / (max - min) with no clamping, so positions outside min..max give
    /// values below 0 or above 1.
    /// </summary>
    float getPrct(int min, float value, int max)
    {
        int range = max - min;
        float normalValue = value - min;
        return normalValue / (float)range;
    }

    void onOk()
    {
        // Every ok on the resolution or apply row applies the pending video settings.
        if (buttonSelect.selectedButton == applyChangesBtn || buttonSelect.selectedButton == resolutionBtn)
        {
            ApplyVideoSettings();
        }
        ModelSoundEnum.playUIOkSoundSmall();
        refresh();
    }

	void OnSelectUp()
	{
		if (isListeningToInput) {
			buttonSelect.selectPrev ();
			ModelSoundEnum.playRandomUIMove();
			refresh ();
		}
	}

	void OnSelectDown()
	{
		if (isListeningToInput) {
			buttonSelect.selectNext ();
			ModelSoundEnum.playRandomUIMove();
			refresh ();
		}
	}

	void OnSelectLeft()
	{
		if (isListeningToInput) {
			checkToToggleSettings (-1);
			ModelSoundEnum.playUIOkSoundSmall();
            refresh ();
		}
	}

	void OnSelectRight()
	{
		if (isListeningToInput) {
			checkToToggleSettings (1);
			ModelSoundEnum.playUIOkSoundSmall();
			refresh ();
		}
	}

	/// <summary>
	/// Check boxes and fullscreen flip only when mod is 0, so left and right leave them unchanged.
	/// Sliders, language and resolution take mod as a signed step.
	/// </summary>
	void checkToToggleSettings(int mod)
	{
		if (mod == 0 && buttonSelect.selectedButton == rumbleBtn) {
			metaGameSettings.rumbleEnabled = !metaGameSettings.rumbleEnabled;
			anySettingChanged = true;
		}

        if (mod == 0 && buttonSelect.selectedButton == whiteFlashBtn)
        {
            metaGameSettings.photosensitiveMode = !metaGameSettings.photosensitiveMode;
            anySettingChanged = true;
        }
        if (buttonSelect.selectedButton == musicBtn)
        {
            metaGameSettings.addMusicVolume(mod);
            anySettingChanged = true;
        }
        if (buttonSelect.selectedButton == sfxBtn)
        {
            metaGameSettings.addSfxVolume(mod);
            anySettingChanged = true;
        }
        if (buttonSelect.selectedButton == languageBtn)
        {
            metaGameSettings.nextLanguage(mod);
            anySettingChanged = true;
        }
        if (mod == 0 && buttonSelect.selectedButton == fullscreenBtn)
        {
            metaGameSettings.metaScreenInfo.toggleFullscreen();
        }
        if(buttonSelect.selectedButton == resolutionBtn)
        {
            metaGameSettings.metaScreenInfo.metaResolution.setResolutionMod(mod);
        }
	}

    void ApplyVideoSettings()
    {
        metaGameSettings.applyVideoSettings();
        refresh();
        // A second refresh after the 250 timer recomputes the views and the apply button
        // visibility again.
        CallbackTimerEffect.addWaitCallFctToActor(this, refresh, 250, true);
        anySettingChanged = true;
    }


    override public void refresh()
    {
		// The scroll target is reset to the current parent of visual on each refresh.
		logicGoto.display = visual.parent;

		viewOptionMusicSlider.prct = metaGameSettings.musicVolume;
		viewOptionSfxSlider.prct = metaGameSettings.sfxVolume;

		viewOptionRumbleEnabled.isOn = metaGameSettings.rumbleEnabled;

		viewOptionPhotoSensitive.isOn = metaGameSettings.photosensitiveMode;
        viewOptionLanguage.modelBase = TextFactory.CRNT_LANG;

        viewOptionFullscreen.isOn = metaGameSettings.metaScreenInfo.isFullscreen;
    
        viewOptionResolution.metaResolution = metaGameSettings.metaScreenInfo.metaResolution;


        applyChangesBtn.visible = !metaGameSettings.metaScreenInfo.isEqualsToCurrentScreenSettings();
        applyChangesDisabledMc.visible = (metaGameSettings.metaScreenInfo.isEqualsToCurrentScreenSettings());


        // Rows without a case scroll to 0; the offset is then scaled by scrollSpeed.
        logicGoto.gotoPos.y = 0;
		if (buttonSelect.selectedButton == resolutionBtn) {
			logicGoto.gotoPos.y = -60;
		}
		if (buttonSelect.selectedButton == languageBtn) {
			logicGoto.gotoPos.y = -200;
		}

		if (buttonSelect.selectedButton == rumbleBtn) {
			logicGoto.gotoPos.y = -280;
		}
		if (buttonSelect.selectedButton == whiteFlashBtn) {
			logicGoto.gotoPos.y = -320;
		}
        if (buttonSelect.selectedButton == applyChangesBtn)
        {
            logicGoto.gotoPos.y = -320;
        }

        logicGoto.gotoPos.y *= scrollSpeed;
        base.refresh ();
	}

	public override void destroy ()
	{
		base.destroy ();
		destroySound ();
	}

	void playSound(bool b)
	{
		if (b) {
			if(sfx == null)
				sfx = JukeBox.playSoundLoop (ModelSoundEnum.ID_SFX_POWERUP_2, this, true);
		} else {
			destroySound ();
		}
	}

	/// <summary>
	/// sfx is nulled after removal, so later calls do nothing.
	/// </summary>
	void destroySound()
	{
		if (sfx != null) {
			sfx.destroyAndRemoveFromActor ();
			sfx = null;
		}
	}

	internal override void unselectButton ()
	{
		base.unselectButton ();
		buttonSelect.deselect ();
	}

	/// <summary>
	/// Any call, enabling or disabling, selects the first row (music) and sets the one-frame delay.
	/// </summary>
	public override void enableInput (bool b)
	{
		base.enableInput (b);
		buttonSelect.selectButtonFromIndex (0);
        inputDelay = 1;
	}

	/// <summary>
	/// Returns null while the group is deselected.
	/// </summary>
	public override ButtonSelect getSelectedButton ()
	{
		return buttonSelect.selectedButton;
	}


	/// <summary>
	/// Each row property searches visual by name on every access.
	/// </summary>
	public ButtonSelect musicBtn {
		get {
			return (ButtonSelect)visual.getChildByName ("musicBtn");
		}
	}
	public ButtonSelect sfxBtn {
		get {
			return (ButtonSelect)visual.getChildByName ("sfxBtn");
		}
	}
	public ButtonSelect rumbleBtn {
		get {
			return (ButtonSelect)visual.getChildByName ("rumbleBtn");
		}
	}
	public ButtonSelect whiteFlashBtn {
		get {
			return (ButtonSelect)visual.getChildByName ("whiteFlashBtn");
		}
	}
	public ButtonSelect languageBtn {
		get {
			return (ButtonSelect)visual.getChildByName ("languageBtn");
		}
	}

    public ButtonSelect fullscreenBtn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("fullscreenBtn");
        }
    }

    public ButtonSelect resolutionBtn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("resolutionBtn");
        }
    }

    public ButtonSelect applyChangesBtn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("applyChangesBtn");
        }
    }

    /// <summary>
    /// Shown in place of applyChangesBtn when no screen change is pending.
    /// </summary>
    public MovieClip applyChangesDisabledMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("applyChangesDisabledMc");
        }
    }
}
