/*
 * Flies a coin effect from one display object to another in UI space and credits the coin to a
 * bank view when it arrives. create converts both objects' origins to global points, places the
 * actor at the source and passes the target to the constructor, which parks the animation hidden
 * on frame 1. startAnim sets the frame logic's target frame and registers flyIn as its callback.
 * flyIn eases the actor toward the target while update shrinks it toward the bank's scale. onReach
 * credits the coin, plays a sound and destroys the actor.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

internal class FxUIBPCoin : UIEffect
{
	public ModelCoin modelCoin = ModelCoinEnum.COIN_1;

	private Point gotoPos = new Point();

	private int frameToStopOn = 17;

	private LogicGotoFrame logicGoto;

	private LogicGotoEaseInEasing logicEaseIn;

	private DisplayObject mcToHideOnStart;

	internal ViewBeatPointsBank viewBank;

	private ViewBeatCoin viewCoin;

	public MovieClip coinMc
	{
		get
		{
			return (MovieClip)renderComponent.animView.anim.getChildByName("coinMc");
		}
	}

	public FxUIBPCoin(ModelCoin pModelCoin, Point pGotoPos)
	{
		modelCoin = pModelCoin;
		renderComponent = RenderComponent.addToActor(this, DefaultMainGame.UI_CONTAINER_ABOVE, ModelFlashAnimationEnum.FX_UI_RIBBON_REWARD_COIN_FLYING);
		logicGoto = new LogicGotoFrame(1, renderComponent.animView.anim);
		logicGoto.invisibleOnFirstFrame = true;
		renderComponent.animView.gotoAndStop(1);
		renderComponent.animView.anim.visible = false;
		renderComponent.animView.sendToBack();
		// The target is offset from the given point, so (100, 200) becomes (83, 225).
		gotoPos.x = pGotoPos.x - 17f;
		gotoPos.y = pGotoPos.y + 25f;
		addComponent(logicGoto);
	}

	public override void start()
	{
		base.start();
		viewCoin = new ViewBeatCoin(this, coinMc);
		viewCoin.modelCoin = modelCoin;
		viewCoin.refresh();
	}

	public void setFromRank()
	{
		renderComponent.setAnim(ModelFlashAnimationEnum.FX_UI_RIBBON_REWARD_COIN_FLYING_FROM_RANK);
		renderComponent.animView.gotoAndStop(1);
		renderComponent.animView.anim.visible = false;
		logicGoto.visualMc = renderComponent.animView.anim;
		// Call this before startAnim, which reads frameToStopOn and keeps the frame logic pointed
		// at the swapped clip.
		frameToStopOn = 30;
	}

	public void startAnim()
	{
		logicGoto.frame = frameToStopOn;
		logicGoto.callbackOnReach = new Callback(flyIn);
		if (mcToHideOnStart != null)
		{
			mcToHideOnStart.visible = false;
		}
	}

	private void flyIn()
	{
		logicEaseIn = LogicGotoEaseInEasing.addToActor(this, gotoPos, 450);
		logicEaseIn.callbackOnReach = new Callback(onReach);
	}

	public override void update()
	{
		base.update();
		checkScale();
	}

	private void checkScale()
	{
		if (logicEaseIn == null)
		{
			return;
		}
		// The scale falls linearly from 1 to the bank's scaleX. With scaleX 0.6 and half the
		// easing done, the scale is 1 - 0.5 * 0.4 = 0.8. viewBank must be set before the fly-in
		// begins.
		float prctCompleted = logicEaseIn.getPrctCompleted();
		float scaleDiff = 1f - viewBank.visual.scaleX;
		renderComponent.animView.setScale(1f - prctCompleted * scaleDiff);
	}

	private void onReach()
	{
		// The coin is credited only if the bank still exists, but the sound and the destruction
		// happen either way.
		if (viewBank != null && !viewBank.destroyed)
		{
			viewBank.add(modelCoin);
		}
		JukeBox.playSoundIfBelow(ModelSoundEnum.rewardCoinSounds.pickRandom(), 5);
		destroy();
	}

	public override void refresh()
	{
		base.refresh();
		coinMc.gotoAndStop(modelCoin.frame);
	}

	public static FxUIBPCoin create(ModelCoin modelCoin, DisplayObject from, DisplayObject to)
	{
		return create(modelCoin, from, to, true);
	}

	public static FxUIBPCoin create(ModelCoin modelCoin, DisplayObject from, DisplayObject to, bool hideFromVisual)
	{
		Point fromPos = new Point();
		Point toPos = new Point();
		fromPos = from.localToGlobal(fromPos);
		toPos = to.localToGlobal(toPos);
		FxUIBPCoin fx = new FxUIBPCoin(modelCoin, toPos);
		fx.px = fromPos.x;
		fx.py = fromPos.y;
		if (hideFromVisual)
		{
			fx.mcToHideOnStart = from;
		}
		return fx;
	}
}
