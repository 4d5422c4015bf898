
/// <summary>
/// Puts the level in demo mode. The static isDemoMode is set on construction and cleared on
/// destroy; checkpoint logic reads it to skip its reached effect. Escape, any controller button or
/// the promoAI flag starts a single quit: music and screen fade to black over FADE_IN_FRAMES, then
/// the song's assets unload, the scene is destroyed and the intro loads. While there is no music
/// the quit is skipped and tried again on the next update.
/// </summary>
public class LogicDemoMode : ActorComponent {
	public static bool isDemoMode = false;
	private bool quitCalled;
	private ActorNormalLevelLogic actorNormalLevel;
	private FxDemoPressToPlay fxDemo;

	public LogicDemoMode(ActorNormalLevelLogic pActorNormalLevel) {
		actorNormalLevel = pActorNormalLevel;
		isDemoMode = true;
	}

	public override void start() {
		base.start();
		fxDemo = new FxDemoPressToPlay();
	}

	public override void update() {
		base.update();

		if (KeyManager.IsKeyPressed(Keyboard.ESCAPE) || InputManager.AnyButtonPressedOnAnyController()) {
			goBackToTitleScreen();
		}

		if (VersionInfo.promoAI) {
			goBackToTitleScreen();
		}
	}

	private void goBackToTitleScreen() {
		if (quitCalled) {
			return;
		}

		if (actorNormalLevel.music == null) {
			return;
		}

		actorNormalLevel.music.fadeTo(0, JukeBox.FADE_IN_FRAMES);
		EffectFlashColorFadeIn.create(Colors.black, JukeBox.FADE_IN_FRAMES, new Callback(onFadeComplete));
		quitCalled = true;
	}

	private void onFadeComplete() {
		LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(actorNormalLevel.modelSong);
		MainGame.instance.gameSceneManager.destroyScene();
		UI_MainMenu_Intro.loadAndCreateIntro();
	}

	public override void destroy() {
		base.destroy();
		fxDemo.destroy();
		isDemoMode = false;
	}

}
