/*
 * Base class for main menu screens. LogicGotoFrame plays the intro, and when it is reached onIdle
 * enables input. Buttons registered through initButton join buttonGroup, and the selection moves
 * through the list-scroll callbacks or mouse hover via selectButtonMod; update confirms the
 * selection on inputOk. The cursor is set up after a wait started in start, or at once by
 * skipToIdle. In preview builds, inactivity fades to a random demo level.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class UI_MainMenuBase : UIBase
{
	public LogicGotoFrame logicGoto;

	public ViewButtonTutoMainMenu optionsButtonTuto;

	public ViewMultiplayerJoin viewMultiplayerJoin;

	public bool autoTriggerAnim = true;

	public bool autoTriggerSound = true;

	public bool canChangeBtnSelect = true;

	public ButtonSelectGroup buttonGroup = new ButtonSelectGroup();

	private bool hasCursorInit;

	private LogicInactivity logicInactive;

	public LogicListScroll logicListScroll;

	public UI_MainMenuBase(ModelFlashAnimation visualId)
		: base(visualId)
	{
		optionsButtonTuto = new ViewButtonTutoMainMenu(this, optionsMc);
		viewMultiplayerJoin = new ViewMultiplayerJoin(this, multiplayersMc);
		multiplayersSwitchMc.visible = false;
		viewMultiplayerJoin.callbackOnNewPlayer = new Callback(onNewPlayer);
		logicGoto = new LogicGotoFrame(108, visual);
		logicGoto.callbackOnReach = new Callback(onIdle);
		logicListScroll = new LogicListScroll();
		logicListScroll.selectUpCallback = new Callback(SelectElementUp);
		logicListScroll.selectDownCallback = new Callback(SelectElementDown);
		addComponent(logicListScroll);
		addComponent(logicGoto);
		renderComponent.animView.stop();
		// Input stays off until onIdle. The override also turns off list scrolling.
		enableInput(b: false);
		checkToAddInativity();
		GameSpeed.speed = 1f;
		refresh();
	}

	internal void hide()
	{
	}

	private void checkToAddInativity()
	{
		if (VersionInfo.isVersionType(VersionInfo.VersionType.PREVIEW))
		{
			// Added only in preview builds; the inactivity callback starts the fade to demo.
			logicInactive = addComponent(new LogicInactivity(new Callback(fadeToDemo))) as LogicInactivity;
			logicInactive.destroyOnCall = true;
		}
	}

	private void fadeToDemo()
	{
		enableInput(b: false);
		// Input is cut first so nothing is chosen during the fade. goToDemo runs when the fade
		// completes.
		EffectFlashColorFadeIn.create(0u, 60, new Callback(goToDemo));
	}

	private void goToDemo()
	{
		// The menu is destroyed and the background hidden before the demo level starts; the flash
		// then plays over the demo.
		destroy();
		UI_Background.hide();
		DemoLevelScene.startRandomDemoLevel();
		EffectFlashColor effectFlashColor = EffectFlashColor.create(0u, 60);
		effectFlashColor.start();
	}

	public override void start()
	{
		base.start();
		initCursorWait();
	}

	protected virtual void initCursorWait()
	{
		// Delays initCursor by 30 so the cursor appears after the intro has begun.
		CallbackWaitEffect.addWaitCallFctToActor(this, initCursor, 30f);
	}

	public void shakeUI(UIBase ui)
	{
		EffectShakeUI.addToActor(ui, ui.visual, 5, 0);
	}

	public void animBtnShakeLeft(MovieClip mc)
	{
		EffectKickBackUI.addToActor(this, mc, -25f, 0f);
		EffectFadeOut.addToActorWithSpecificMc(this, mc, 15, 16777215u);
	}

	public void animBtnShakeRight(MovieClip mc)
	{
		EffectKickBackUI.addToActor(this, mc, 25f, 0f);
		EffectFadeOut.addToActorWithSpecificMc(this, mc, 15, 16777215u);
	}

	public void animBtnShakeError(DisplayObject mc)
	{
		EffectShakeUI.addToActor(this, mc, 25, 0);
		EffectFadeOut.addToActorWithSpecificMc(this, mc, 15, 3355443u);
		ModelSoundEnum.playRandomHit();
	}

	private void onNewPlayer()
	{
	}

	public virtual void skipToIdle()
	{
		logicGoto.quickGoto();
		initCursor();
	}

	protected void initButton(ButtonSelect b, System.Action fctOnClick)
	{
		registerClick(b, fctOnClick);
		buttonGroup.addButton(b);
		b.addEventListener(MouseEvent.MOUSE_OVER, onOver);
	}

	private void onOver(FlashEvent obj)
	{
		// Hover is ignored while a popup is open or input is off.
		if (UIBase.hasAPopupUI() || !isListeningToInput)
		{
			return;
		}
		if (!(obj.target is ButtonSelect item))
		{
			return;
		}
		if (buttonGroup.selectedButton == item)
		{
			return;
		}
		int buttonIndex = buttonGroup.getButtonIndex(item);
		if (buttonIndex != -1)
		{
			int selectedButtonIndex = buttonGroup.getSelectedButtonIndex();
			// Turns the hovered index into a relative offset (selected 1, hover 3 gives +2). Hover
			// therefore shares the keyboard path, with its sounds and vibration.
			selectButtonMod(buttonIndex - selectedButtonIndex);
		}
	}

	public void initCursor()
	{
		// Runs once. If nothing is selected and buttons exist, the first button is selected before
		// its "over" state plays.
		if (!hasCursorInit)
		{
			if (buttonGroup.Length > 0 && buttonGroup.selectedButton == null)
			{
				buttonGroup.selectButtonFromIndex(0);
			}
			((MovieClip)buttonGroup.selectedButton).gotoAndPlay("over");
			hasCursorInit = true;
		}
	}

	protected virtual void onIdle()
	{
		// Clearing the callback keeps a later arrival at the goto frame from calling onIdle again.
		logicGoto.callbackOnReach = null;
		enableInput(b: true);
	}

	public void playSoundAt(ModelSound sfxId, int frame)
	{
		// Plays the sound when the visual reaches the given frame.
		LogicCallbackOnFrame.addCallbackOnFrame(this, new Callback<ModelSound>(playSound, sfxId), frame, visual);
	}

	private void playSound(ModelSound sfxId)
	{
		JukeBox.playSound(sfxId);
	}

	public override void enableInput(bool b)
	{
		base.enableInput(b);
		// Keeps list scrolling in step with input, so scroll selection also stops whenever input
		// is off.
		logicListScroll.enabled = b;
	}

	public override void update()
	{
		base.update();
		// Confirm is ignored while input is off or a popup is open.
		if (!isListeningToInput || UIBase.hasAPopupUI())
		{
			return;
		}
		if (InputManager.inputOk())
		{
			if (autoTriggerAnim)
			{
				UI_Background.dance();
			}
			if (autoTriggerSound)
			{
				ModelSoundEnum.playUIOkSound();
			}
			triggerClickOn(buttonGroup.selectedButton);
			PlayerManager.instance.SetSelectVibrationToAllPlayers();
		}
	}

	private void SelectElementUp()
	{
		selectButtonMod(-1);
	}

	private void backCrntBtn()
	{
		if (buttonGroup.selectedButton != null)
		{
			((MovieClip)buttonGroup.selectedButton).gotoAndPlay("out");
		}
	}

	private void SelectElementDown()
	{
		selectButtonMod(1);
	}

	public virtual void selectButtonMod(int mod)
	{
		if (canChangeSelectedButton())
		{
			backCrntBtn();
			// The previous button is captured before selectMod; it plays "out" and rebuilds its
			// frame, then the new selection plays "over".
			ButtonSelect selectedButton = buttonGroup.selectedButton;
			buttonGroup.selectMod(mod);
			if (selectedButton != null)
			{
				((MovieClip)selectedButton).gotoAndPlay("out");
				((MovieClip)selectedButton).ConstructFrame();
			}
			if (buttonGroup.selectedButton != null)
			{
				((MovieClip)buttonGroup.selectedButton).gotoAndPlay("over");
			}
			ModelSoundEnum.playRandomUIMove();
			ModelSoundEnum.playRandomUIMove();
			PlayerManager.instance.SetNavVibrationToAllPlayers();
		}
	}

	public virtual bool canChangeSelectedButton()
	{
		// Subclasses can override this gate; by default it returns the canChangeBtnSelect flag.
		return canChangeBtnSelect;
	}

	public MovieClip optionsMc => (MovieClip)visual.getChildByName("optionsMc");

	public MovieClip multiplayersMc => (MovieClip)visual.getChildByName("multiplayersMc");

	public MovieClip multiplayersSwitchMc => (MovieClip)visual.getChildByName("multiplayersSwitchMc");

	public static ModelStoryCheckpoint getMusicToPlay()
	{
		// The guitar theme is returned while the reward animation reports it playing; otherwise
		// the regular theme is returned.
		if (MetaGameProgress.instance.metaRewardAnimation.isGuitarThemePlaying())
		{
			return ModelStoryCheckpointEnum.MUSIC_JSBTHEME_GUITAR;
		}
		return ModelStoryCheckpointEnum.MUSIC_JSBTHEME;
	}

	public static void unloadMainMenuFlaAfterDelay()
	{
	}
}
