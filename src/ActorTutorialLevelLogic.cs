/*
 * Runs the tutorial level on top of the normal level logic, always using the TUTORIAL checkpoint.
 * StartLevel is replaced: instead of the standard intro, it loads the dynamic music stopped and
 * plays an intro animation. Callbacks on that animation bring in player 1 without control at frame
 * 130 and, when it ends, add the tutorial components, enable infinite rewind and give control
 * back. From then on, playScene rebuilds the scene each time the triangle count changes, and
 * onRewind reapplies the scene's player settings after each rewind.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class ActorTutorialLevelLogic : ActorNormalLevelLogic  {
	public LogicTriangleToCollectTutorial logicTriangleCollect;
	public LogicMusicTutorial logicMusicTutorial;
	GameEffectPlayOnce fxIntro;
	LogicBirdsTuto logicBirds;
	LogicTutoPlayers logicTutoPlayers;

	/// <summary>
	/// Passing TUTORIAL makes isAssistModeOn() return false.
	/// </summary>
	public ActorTutorialLevelLogic() : base(ModelStoryCheckpointEnum.TUTORIAL) {}

	public override void start () {
		base.start();
		// The start-level component is added by base.start() and disabled here; StartLevel still
		// calls its initLevel.
		logicStartLevel.enabled = false;
		fxBackground.hide();
	}

	public override void destroy () {
		base.destroy();
		if (fxIntro != null) {
			fxIntro.destroy();
		} fxIntro = null;
	}

	protected override void StartLevel() {
		if (metaSong != null) {
			CreateGameResult();
			MetaGameProgress.instance.metaStoryProgress.metaCurrentLevel = metaLevelProgress;
			CreateSpawnCreator();
			logicStartLevel.initLevel(metaSong.modelSong);
			// The music is loaded but held stopped until playScene(0) or DEBUG_SKIPTO starts it.
			music = JukeBox.loadDynamicMusic(metaSong.modelSong.audioClip);
			music.stop();
			startAnimIntro();
		}
	}

	void startAnimIntro(){
		// The intro plays at the camera's x with y 0. A sound is tied to frame 30, and onAppear
		// fires once frame 130 or later is reached.
		fxIntro = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_TUTO_ANIM_INTRO, (int)CameraFlash.mainCamera.px, 0);
		fxIntro.renderComponent.animView.addEndCallback(new Callback(onEndAnimIntro));
		fxIntro.renderComponent.animView.registerSound(30, ModelSoundEnum.SFX_HEX_LEVEL_TRANSITION_OUT_FAST);
		fxIntro.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(onAppear), 130);
	}

	void onAppear(){
		JukeBox.playSound(ModelSoundEnum.ID_SFX_APPEAR_IN_MAP1);
		FxConstructionSquareWallAnim fx = new FxConstructionSquareWallAnim(0, 0, 0xFFFFFF);
		EffectFlashColor.create(0xFFFFFF, 90);
		fx.radiusSpeed = 5;
		fx.radiusSpeedSpeed = 0.01f;
		fx.px = CameraFlash.mainCamera.boundsFOV.left;
		fx.py = CameraFlash.mainCamera.boundsFOV.top;
		// Player 1 is resurrected at the camera's x, but input stays off until the intro animation
		// ends.
		Hero heroe = logicPlayers.resurrectPlayer(ModelPlayerEnum.PLAYER_1);
		heroe.px = CameraFlash.mainCamera.px;
		logicPlayers.setCooldownAfterRespawn(60);
		logicPlayers.createHeroesAccordingToPlayers(false, false);
		logicPlayers.enableControl(false);
	}

	void onEndAnimIntro(){
		// Cleared because the effect has finished, so destroy() does not touch it again.
		// logicEnemyCreator already exists here, since StartLevel created it before the intro
		// began.
		fxIntro = null;
		logicEnemyCreator.sfxView = music.sfxViewDynamic;
		logicTriangleCollect = addComponent(new LogicTriangleToCollectTutorial(this)) as LogicTriangleToCollectTutorial;
		logicMusicTutorial = addComponent(new LogicMusicTutorial(this)) as LogicMusicTutorial;
		logicBirds = addComponent(new LogicBirdsTuto()) as LogicBirdsTuto;
		logicRewindMusic.callbackAfterRewind.addCallback(new Callback(onRewind));
		logicRewindMusic.infiniteRewind = true;
		logicPlayers.enableControl(true);
		logicPlayers.enableDash(canDash());

		UI_Background.hide();
	}
	
	/// <summary>
	/// After each rewind, this reapplies the respawn cooldown, the dash setting and the push-left
	/// state. In a stuck scene it also restarts the birds from empty.
	/// </summary>
	void onRewind(){

		logicPlayers.setCooldownAfterRespawn(60);
		logicPlayers.enableDash(canDash());
		logicPlayers.forcePushLeft(logicTriangleCollect.isStuckedScene());

		if(logicTriangleCollect.isStuckedScene()){
			logicBirds.destroyAllBirds();
			logicBirds.addBirdsOverTime();
		}

	}

	/// <summary>
	/// Depends on logicMusicTutorial and logicTriangleCollect, which exist only after the intro
	/// animation has ended.
	/// </summary>
	public void DEBUG_SKIPTO(int partId){
		music.play();
		logicMusicTutorial.startMusic();
		logicTriangleCollect.DEBUG_SKIPTO(partId);
	}

	public static ActorTutorialLevelLogic getInstance () {
		ActorTutorialLevelLogic logic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorTutorialLevelLogic)) as ActorTutorialLevelLogic;
		return logic;
	}


	/// <summary>
	/// Music starts only for scene 0. The background cycles through six entries, so 7 collected
	/// triangles gives index 1. The checkpoint is moved to the loop start of the current scene.
	/// </summary>
	public void playScene(int numTriangleCollected) {
		if (numTriangleCollected == 0) {
			music.play();
			logicMusicTutorial.startMusic();
		}
		MainGame.instance.gameSceneManager.gameScene.enemyManager.destroy();
		int index = numTriangleCollected % 6;

		fxBackground.setBackground(ModelBackGroundEnum.getFromIndex(index));

		logicMusicTutorial.setMusicTo(numTriangleCollected);
		logicCheckPoint.lastCheckPoint = logicMusicTutorial.getLoopStart(numTriangleCollected);

		logicPlayers.resurrectAllPlayers();
		logicPlayers.stopInvincibleAll();
		logicPlayers.setColisionEnabled(true);
		logicPlayers.placeAllHeroToOriginalPosition();
		logicBirds.destroyAllBirds();

		logicPlayers.enableDash(canDash());
		if(logicTriangleCollect.isStuckedScene()){
			logicBirds.addBirdsOverTime();
		}
		logicPlayers.forcePushLeft(logicTriangleCollect.isStuckedScene());
	}

	bool canDash() {
		return true;
	}

	/// <summary>
	/// Returns -1 until the intro has ended and the triangle logic exists.
	/// </summary>
	public int getSceneIndex() {
		if (logicTriangleCollect == null) {
			return -1;
		}
		return logicTriangleCollect.numTriangleCollected;
	}
	
	protected override void addLogicPlayers(){
		logicTutoPlayers = addComponent(new LogicTutoPlayers(this)) as LogicTutoPlayers;
		// Storing the same object in logicPlayers lets the base class code drive the tutorial
		// players.
		logicPlayers = logicTutoPlayers;
	}

	public override void update() {
		base.update();
		if (VersionInfo.isDebug) {
			// In debug builds, holding Q and P together finishes the level.
			if (KeyManager.IsKeyDown(Keyboard.Q) && KeyManager.IsKeyDown(Keyboard.P)) { 
				logicEndLevel.DebugFinish();
			} 
		}
	}
}
