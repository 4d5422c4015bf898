/*
 * Plays a level-up effect that waits hidden at (50,50) until startAnim runs its animation to a
 * stop frame. It then eases toward a point offset from the given target, and on arrival it
 * ripples, shakes the given UI element, plays a sound and destroys itself. Each update ends the
 * effect early once that UI element is destroyed.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

internal class FxUIMainMenuLvlUp : UIEffect {

	LogicGotoFrame logicGoto;
	LogicGotoEaseInEasing logicEaseIn;
	UIBase uiToShake;
	Point fromPos = new Point();
	Point gotoPos = new Point();
	int frameToStopOn = 17;
	
	public FxUIMainMenuLvlUp(UIBase pUiToShake, Point pGotoPos) {

		this.uiToShake = pUiToShake;
		this.gotoPos = pGotoPos.clone();
		fromPos.x = 50;
		fromPos.y = 50;
		this.px = fromPos.x;
		this.py = fromPos.y;
		
		renderComponent = RenderComponent.addToActor(this, DefaultMainGame.UI_CONTAINER_ABOVE, ModelFlashAnimationEnum.FX_PARTY_LVL_UP);
		// With invisibleOnFirstFrame set and a target of frame 1, the effect stays parked and
		// hidden until startAnim raises the target to frameToStopOn.
		logicGoto = new LogicGotoFrame(1, renderComponent.animView.anim);
			logicGoto.invisibleOnFirstFrame = true;
			renderComponent.animView.gotoAndStop(1);
			renderComponent.animView.anim.visible = false;
			renderComponent.animView.sendToBack();
		this.addComponent(logicGoto);
		
		// Has no effect here because logicEaseIn is still null; the offset only applies after
		// flyIn creates the easing.
		updateGotoPos();
	}

	public void startAnim() {
		logicGoto.frame = frameToStopOn;
		logicGoto.callbackOnReach = new Callback(flyIn);
	}
	
	void flyIn() {
		logicEaseIn = LogicGotoEaseInEasing.addToActor(this, gotoPos, 800);
		logicEaseIn.callbackOnReach = new Callback(onReach);
	}
	
	public override void update() {
		base.update();
		
		if (uiToShake.destroyed) {
			destroy();
			return;
		}

		updateGotoPos();
	}
	
	void updateGotoPos() {
		if (logicEaseIn == null) {
			return;
		}
		
		logicEaseIn.gotoPos.x = gotoPos.x-17;
		logicEaseIn.gotoPos.y = gotoPos.y+36;
	}

	void onReach() {
		addHpTxtAnim();
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_UI_CASUAL_MODE_ON, 0.75f);
		destroy();
	}

	void addHpTxtAnim() {
		if (uiToShake.destroyed) {
			return;
		}

		UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_RIPPLE_ANIM, gotoPos.x, gotoPos.y);

		EffectShake.addToActor(uiToShake, 10, 10);
	}

}
