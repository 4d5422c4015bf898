/// <summary>
/// A coin whose clip sits inside a flash-animation wrapper. create builds the wrapper with the
/// coin-with-flash animation, takes its child named coinMc as the coin, then adds a LogicGotoFrame
/// component on the wrapper. animFlash resets the wrapper to frame 1 and sets that component's
/// frame to last. animJump does the same from frame 15, after a kick-back effect. refresh also
/// refreshes the wrapper. getScaleY returns 68 divided by the coin height, so a height of 34 gives
/// 2; it returns 1 when the height is zero or less.
/// </summary>
class ViewBeatCoinDynamic : ViewBeatCoin {
	public FlashAnimationView viewAnim;
	private LogicGotoFrame logicGoto;
	private ViewBeatCoinDynamic(Actor actor, MovieClip visualMc) : base(actor, visualMc) {
	}
	private void setViewAnim(FlashAnimationView pAnimView) {
		viewAnim = pAnimView;
		viewAnim.gotoAndStop(1);
		logicGoto = new LogicGotoFrame(1, viewAnim.anim);
		actor.addComponent(logicGoto);
	}

	public override void destroy() {
		base.destroy();
		viewAnim.destroy();
	}

	internal void animFlash() {
		viewAnim.gotoAndStop(1);
		logicGoto.setFrameToLast();
	}

	public void quickGoToEnd() {
		logicGoto.setFrameToLast();
		logicGoto.quickGoto();
	}

	public void gotoFirstFrame() {
		viewAnim.gotoAndStop(1);
		logicGoto.frame = 1;
	}

	public void show(bool b) {
		visual.visible = b;
	}

	public override void refresh() {
		base.refresh();
		viewAnim.refresh();
	}

	public static ViewBeatCoinDynamic create(Actor actor, MovieClip visual) {
		FlashAnimationView viewAnim = new FlashAnimationView(visual);
		viewAnim.setAnim(ModelFlashAnimationEnum.FX_UI_BP_COIN_WITH_FLASH_ANIM);
		MovieClip movieClip = viewAnim.anim.getChildByName("coinMc") as MovieClip;
		ViewBeatCoinDynamic viewBeatCoinDynamic = new ViewBeatCoinDynamic(actor, movieClip);
		viewBeatCoinDynamic.setViewAnim(viewAnim);
		return viewBeatCoinDynamic;
	}

	internal void animJump() {
		if (destroyed) return;
		EffectKickBackUI.addToActor(actor, viewAnim.anim, 0, -5);
		viewAnim.gotoAndStop(15);
		logicGoto.setFrameToLast();
	}

	internal bool isVisible() {
		if(modelCoin == null) return false;
		if(modelCoin.isNull) return false;
		return visual.visible;
	}

	internal float getScaleY() {
		float h = getHeight();
		if (h <= 0) return 1;
		return 68f / h;
	}
}
