/*
 * Drives a stopped piston animation by jumping between frame spans on scripted messages. "expand"
 * and "retract" each play one span and re-arm a frame callback that shakes the actor when that
 * move finishes. "fadeOut" flashes white and fades the actor away. applyParams reads rotation,
 * size and visual from the spawn params, and refresh then rebinds the goto logic and both
 * callbacks to the clip now shown.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxPiston:Spawn {

	public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.FX_PISTON_ANIM;

    

    public float size = 100;
	public float rotation;

	/// <summary>
	/// Built on frame 1 and attached as a component; receiveMessage rewrites its clip position and
	/// frame to choose which span of the piston plays.
	/// </summary>
	public LogicGotoFrame logicGoto;
	LogicCallbackOnFrame lFrame1;
	LogicCallbackOnFrame lFrame2;

	public FxPiston():base() {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add (this);

		renderComponent = RenderComponent.addToActor (this,CameraFlashContainers.instance.backFxVisual,modelAnim);
		// Stopped so frames change only through logicGoto and the message handlers, not through
		// free playback.
		renderComponent.animView.stop ();


		logicGoto = new LogicGotoFrame (1, renderComponent.animView.anim);
		// Frame 6 marks the end of the expand move and the second-to-last frame marks the end of
		// the retract move; both start the same rotating shake.
		lFrame1 = LogicCallbackOnFrame.addCallbackOnFrame (this, new Callback (onExpanded),6, renderComponent.animView.anim);
		lFrame2 = LogicCallbackOnFrame.addCallbackOnFrame (this, new Callback (onExpanded),renderComponent.animView.anim.totalFrames-1, renderComponent.animView.anim);
		 
		addComponent (logicGoto);
		
	}

	void onExpanded() {
		EffectShakeRotateUI.addToActor (this,this.renderComponent.animView.anim,15);
	}

	override public void update() {
		base.update ();
	}

	override public void setRandomPos() {
	}

	override public void receiveMessage(string str) {
		base.receiveMessage (str);
		var arr = str.Split ('_');
		switch (arr[0]) {
		case "expand":
			logicGoto.visualMc.gotoAndStop (1);
			logicGoto.frame = 20;
			// Both callbacks are removed before one is added again, so only the shake for the move
			// now playing can fire; the helper skips null or already destroyed components.
			destroyComponentIfNotNull (lFrame1);
			destroyComponentIfNotNull (lFrame2);
		lFrame1 = LogicCallbackOnFrame.addCallbackOnFrame (this, new Callback (onExpanded),6, renderComponent.animView.anim);
			break;
		case "retract":
			logicGoto.visualMc.gotoAndStop (20);
			logicGoto.frame = logicGoto.visualMc.totalFrames;
			destroyComponentIfNotNull (lFrame1);
			destroyComponentIfNotNull (lFrame2);
		lFrame2 = LogicCallbackOnFrame.addCallbackOnFrame (this, new Callback (onExpanded),renderComponent.animView.anim.totalFrames-1, renderComponent.animView.anim);
			break;
		case "fadeOut":
			EffectFadeOut.addToActor (this, 30, (uint)ColorsFlash.white);
			LogicFadeInAlphaToDestroy.addToActor (this).wait = 0;
			break;
		}
	}

	void destroyComponentIfNotNull(ActorComponent ac) {
		if (ac == null) {
			return;
		}
		if (ac.destroyed) {
			return;
		}
		ac.destroyAndRemoveFromActor ();
	}
	override public void applyParams(MetaSpawnParamGroup m) {
		base.applyParams (m);
		rotation = m.getNumber (ModelParamEnum.ROTATION_OFFSET);
		size = m.getNumber (ModelParamEnum.SIZE);
		modelAnim = m.getFlashAnimStr ("visual");
		// A missing "visual" param falls back to the default piston animation.
		if (modelAnim.isNull) {
			modelAnim = ModelFlashAnimationEnum.FX_PISTON_ANIM;
		}
		refresh ();
	}

	override public void refresh() {
		base.refresh ();
		renderComponent.setAnim(modelAnim);
		renderComponent.animView.stop ();
		renderComponent.animView.anim.rotation = rotation;
		renderComponent.animView.setScale(size/100);
		// animView.anim is read again after setAnim so the goto logic and both frame callbacks
		// follow the clip now shown, not the one from the constructor.
		logicGoto.visualMc = renderComponent.animView.anim;
		lFrame1.anim = logicGoto.visualMc;
		lFrame2.anim = logicGoto.visualMc;

	}

	static public FxPiston create() {
		return new FxPiston ();
	}
}
