/*
 * A popup shown when the game is completed, holding the main menu so it can drive that menu's
 * music. After 1000 on a CallbackTimerEffect, the menu music fades to 0 over 120, a glitch tween
 * goes to 0, and the animation heads to IDLE_FRAME. At frame 139 a sound plays and startMusicBack
 * brings the music back. Any button on the idle frame starts the close: jump to the last frame,
 * then onEnd runs the callback, fades the music to 1 and destroys.
 */
using Assets.src.com.galdetra.effect;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;


internal class UI_PopupCompleteGame : UIBase {

	public LogicGotoFrame logicGoto;

	public Callback callback;

	private UI_MainMenu02 uiMainMenu;

	private LogicGlitchMusic logicGlitch;


	/// <summary>
	/// The idle frame is the only goto target on which a button press is accepted.
	/// </summary>
	private const int IDLE_FRAME = 300;
	public UI_PopupCompleteGame(UI_MainMenu02 pUiMainMenu) : base(ModelFlashAnimationEnum.UI_POPUPCOMPLETEGAME){
		this.uiMainMenu = pUiMainMenu;

		renderComponent.animView.gotoAndStop (1);
		this.logicGoto = new LogicGotoFrame (1, visual);
		renderComponent.animView.addChildOnNewParent (DefaultMainGame.UI_CONTAINER_ABOVE);


		LogicCallbackOnFrame.addSoundCallback (this, ModelSoundEnum.SFX_HEX_PARADISE_SUN_APPEAR, 139, visual);
		LogicCallbackOnFrame.addCallbackOnFrame (this, startMusicBack, 139, visual);


		CallbackTimerEffect.addWaitCallFctToActor (this, waitABit,1000, false);

		addComponent (logicGoto);


		this.px = 640;
		this.py = 360;

		refresh ();
	}

	/// <summary>
	/// The menu music's playback speed is reset to 1 so the glitch effect does not leave it changed
	/// after the popup is gone.
	/// </summary>
	public override void destroy () {
		uiMainMenu.logicMusic.musicComponent.sfxViewDynamic.playbackSpeed = 1;
		base.destroy ();
	}

	/// <summary>
	/// Adds a glitch tween starting at speed 2 and easing at 0.2 toward 1, with a shake, a white
	/// flash and a fade of the music to 0.5 over 2.
	/// </summary>
	private void startMusicBack() {
		logicGlitch = new LogicGlitchMusic (uiMainMenu.logicMusic.musicComponent);
		logicGlitch.speedStart = 2;
		logicGlitch.tween.gotoValue = 1;
		logicGlitch.tween.ease = 0.2f;
		addComponent (logicGlitch);

		EffectShakeRotateUI.addToActor (this, visual, 30);
		EffectFlashColor.createWithAlpha (0xffffff, 0.5f, 60);
		uiMainMenu.logicMusic.fadeTo (0.5f, 2);

		uiMainMenu.viewMainMenuProgress.recurPlay ();


	}


	private void waitABit() {
		uiMainMenu.logicMusic.fadeTo (0, 120);
		logicGlitch = new LogicGlitchMusic (uiMainMenu.logicMusic.musicComponent);
		logicGlitch.tween.gotoValue = 0;
		addComponent (logicGlitch);

		UIEffect.createStaticUiFx (ModelFlashAnimationEnum.FX_SPEED_LINE_END_ANIM, 0, 0).renderComponent.animView.fps = 30;

		logicGoto.frame = IDLE_FRAME;
		uiMainMenu.viewMainMenuProgress.recurStop ();
	}

	public override void update() {
		base.update ();
		checkForInput ();
	}

	/// <summary>
	/// A press counts only while listening, when logicGoto has reached its frame, and when that
	/// frame is IDLE_FRAME. Once close() retargets to the last frame, later presses are ignored,
	/// and input is disabled as well.
	/// </summary>
	private void checkForInput() {
        
        if (!isListeningToInput) {
            return;
        }

		if (!logicGoto.isOnFrame())
		{
			return;
		}

		if (!InputManager.AnyButtonPressedOnAnyController ()) {
			return;
		}

		if (logicGoto.frame != IDLE_FRAME) {
			return;
		}

        enableInput(false);
		close ();
	}

	public override void refresh() {
		base.refresh ();

		// The text always shows the requirement at index 0.
		requirementTxt.text = ModelRequirementPartyEnum.getFromIndex(0).getRequirementStr();
		requirementTxt.PATCH_forceSingleLine = false;
	}

	/// <summary>
	/// Retargets to the last frame and sets onEnd to run when it is reached.
	/// </summary>
	private void close() {
		EffectShake.addToActor (this, 10, 10);
		logicGoto.setFrameToLast ();
		logicGoto.callbackOnReach = new Callback (onEnd);

		JukeBox.playSound (ModelSoundEnum.SFX_HEX_CHALLENGE_GAMEOVER);
		JukeBox.playSound (ModelSoundEnum.SFX_HEX_CHALLENGE_GAMEOVER);
	}

	private void onEnd() {
		if (callback != null) {
			callback.call ();
		}
		uiMainMenu.logicMusic.fadeTo (1, 120);
		destroy ();
	}

	public MovieClip partyMc{ get{ return visual.getChildByName ("partyMc") as MovieClip;} }
	public TextField requirementTxt{ get{ return partyMc.getChildByName ("requirementTxt") as TextField;} }

}
