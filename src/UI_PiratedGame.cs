/*
 * A full-screen message plays a sound and keeps its animation hidden and stopped until startAnim
 * fires after a wait of 5 for CallbackWaitEffect. The animation then plays once without looping.
 * Only after it reaches its last frame does back input destroy the screen and load the main menu,
 * skipping the intro.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

internal class UI_PiratedGame : UIBase {
	public UI_PiratedGame () : base (ModelFlashAnimationEnum.FX_PIRATED_GAME) {
		JukeBox.playSound (ModelSoundEnum.SFX_PIRATE_MSG);
		ModelSoundEnum.SFX_PIRATE_MSG_2.preload ();
		// The second sound is preloaded first so it is ready when the animation reaches frame 500.
		renderComponent.animView.registerSound (500, ModelSoundEnum.SFX_PIRATE_MSG_2);
		renderComponent.animView.stop ();
		renderComponent.animView.anim.visible = false;
		renderComponent.animView.isLooping = false;

		new ViewButtonTuto (this, backMc);

		this.px = 640;
		this.py = 360;
		CallbackWaitEffect.addWaitCallFctToActor (this, startAnim, 5f);

		refresh ();
	}

	public void startAnim(){ 
		renderComponent.animView.anim.visible = true;
		renderComponent.animView.gotoAndPlay (1);
	}


	/// <summary>
	/// The running game is hard-killed before the screen is created, so this UI is built on an
	/// emptied game.
	/// </summary>
	internal static void killAllAndCreateUI() {
		MainGame.instance.hardKillGame ();
		new UI_PiratedGame ();
	}

	public override void update() {
		base.update ();
		checkForInput ();	
	}

	/// <summary>
	/// Back input is ignored until the animation sits on its last frame.
	/// </summary>
	private void checkForInput() {
		if (!renderComponent.animView.isOnLastFrame()) {
			return;
		}
		if (!InputManager.inputBack ()) {
			return;
		}

		destroy ();
		UI_MainMenu02_Challenge.loadAndCreateSkipIntro ();

	}
	public MovieClip uiBtn{ get{ return visual.getChildByName ("uiBtn") as MovieClip;} }
	public MovieClip backMc{ get{ return uiBtn.getChildByName ("backMc") as MovieClip;} }


}
