/*
 * Spawned text message, registered with the enemy manager and placed at the camera position.
 * applyParams copies the TEXT parameter into the clip's text field. On start it destroys itself at
 * once for the LONG_LIVE_THE_NEW_FRESH track unless VersionInfo.promoShowTextOnLongLive allows it.
 * Otherwise the animation pauses at frame 27, waits until outroAsNumber() - 250, resumes from
 * frame 183, and is destroyed when it ends.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

public class FxTextOnBottom : Spawn {

	public FxTextOnBottom() {
		GameScene.instance.enemyManager.add(this);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_MSG_ANIM);
		setRandomPos();
	}

	// ----------------------------------------------------
	public override void setRandomPos() {
		px = CameraFlash.mainCamera.px;
		py = CameraFlash.mainCamera.py;
	}

	// ----------------------------------------------------
	private ActorNormalLevelLogic getLogic() {
		return MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
	}

	// ----------------------------------------------------
	private bool isSongLongLive() {
		// getLogic returns null when no ActorNormalLevelLogic is registered, so this check is only
		// valid during a normal level.
		return getLogic().getCurrentModelSong().isEquals(ModelSoundTrackEnum.LONG_LIVE_THE_NEW_FRESH);
	}

	// ----------------------------------------------------
	public override void start() {
		base.start();
		

		// NEW SINCE LONGLIVE IS NOT OUT YET ON STEAM and MORE.
		if (!VersionInfo.promoShowTextOnLongLive() && isSongLongLive()) {
			destroy();
			return;
		}

		renderComponent.animView.addEndCallback(new Callback(destroy));
		// At frame 27 the clip holds still until the timeline's outro is close.
		renderComponent.animView.addCallbackOnFrame(new Callback(waitForOutro), 27);
	}

	// ----------------------------------------------------
	void waitForOutro() {
		// The wait is 250 less than the outro value. For example, an outro of 5000 gives a wait of
		// 4750.
		CallbackTimerEffect.addWaitCallFctToActor(this, new System.Action(AfterWait), metaSpawn.getTimeline().outroAsNumber() - 250, true);
		renderComponent.animView.stop();
	}

	// ----------------------------------------------------
	void AfterWait() {
		// Resumes playback from frame 183. The end callback added in start then destroys the
		// actor.
		renderComponent.animView.gotoAndPlay(183);
	}

	// ----------------------------------------------------
	public override void applyParams(MetaSpawnParamGroup metaParams) {
		base.applyParams(metaParams);
		string text = metaParams.getString(ModelParamEnum.TEXT);
		msgTxt.text = text;
	}


	// ----------------------------------------------------
	public MovieClip msgMc {
		get { return renderComponent.animView.anim.getChildByName("msgMc") as MovieClip; }
	}

	// ----------------------------------------------------
	public TextField msgTxt {
		get { return msgMc.getChildByName("txt") as TextField; }
	}

	// ----------------------------------------------------
	public static FxTextOnBottom create() {
		return new FxTextOnBottom();
	}
}
