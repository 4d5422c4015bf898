/*
 * Flies an HP pickup effect from a UI object to a hero, following the hero as it moves, then plays
 * ripple and HP animations on the hero. The constructor places the actor at the source's global
 * point and hides the animation on frame 1. startAnim targets frame 17 with flyIn as the callback,
 * and flyIn eases toward the hero. Every update recomputes the hero's global point, and the actor
 * destroys itself whenever the hero or its render chain is gone.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

internal class FxUIHeroAssist : UIEffect
{
	private Hero h;

	private Point fromPos = new Point();

	private Point gotoPos = new Point();

	private int frameToStopOn = 17;

	private LogicGotoFrame logicGoto;

	private LogicGotoEaseInEasing logicEaseIn;

	public FxUIHeroAssist(DisplayObject from, Hero pHero)
	{
		h = pHero;
		fromPos = from.localToGlobal(fromPos);
		px = fromPos.x;
		py = fromPos.y;
		renderComponent = RenderComponent.addToActor(this, DefaultMainGame.UI_CONTAINER_ABOVE, ModelFlashAnimationEnum.FX_ASSIST_HP_TO_HERO);
		logicGoto = new LogicGotoFrame(1, renderComponent.animView.anim);
		logicGoto.invisibleOnFirstFrame = true;
		renderComponent.animView.gotoAndStop(1);
		renderComponent.animView.anim.visible = false;
		renderComponent.animView.sendToBack();
		addComponent(logicGoto);
		updateGotoPos();
	}

	public void startAnim()
	{
		logicGoto.frame = frameToStopOn;
		logicGoto.callbackOnReach = new Callback(flyIn);
	}

	private void flyIn()
	{
		logicEaseIn = LogicGotoEaseInEasing.addToActor(this, gotoPos, 800);
		logicEaseIn.callbackOnReach = new Callback(onReach);
	}

	public override void update()
	{
		base.update();
		updateGotoPos();
	}

	private void updateGotoPos()
	{
		if (isInvalidHero())
		{
			destroy();
			return;
		}
		// The unoffset hero point seeds the easing target in flyIn. Once the easing exists, each
		// update writes the offset target, so a hero at (300, 100) gives (283, 136).
		gotoPos = h.heroRenderer.animView.anim.localToGlobal(new Point());
		if (logicEaseIn == null)
		{
			return;
		}
		logicEaseIn.gotoPos.x = gotoPos.x - 17f;
		logicEaseIn.gotoPos.y = gotoPos.y + 36f;
	}

	private bool isInvalidHero()
	{
		if (h == null)
		{
			return true;
		}
		if (h.destroyed)
		{
			return true;
		}
		if (h.renderComponent == null)
		{
			return true;
		}
		if (h.renderComponent.animView == null)
		{
			return true;
		}
		if (h.renderComponent.animView.anim == null)
		{
			return true;
		}
		return false;
	}

	private void onReach()
	{
		addHpTxtAnim();
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_UI_CASUAL_MODE_ON, 0.75f);
		destroy();
	}

	private void addHpTxtAnim()
	{
		if (isInvalidHero())
		{
			return;
		}
		RenderComponent.addToActorAndRemoveOnEnd(h, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_RIPPLE_ANIM);
		RenderComponent hpRender = RenderComponent.addToActorAndRemoveOnEnd(h, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_HP_X2);
		MovieClip hpMc = hpRender.animView.anim.getChildByName("hpMc") as MovieClip;
		if (hpMc == null)
		{
			return;
		}
		// The HP clip's frame is chosen from the hero's player id.
		hpMc.gotoAndStop((int)h.modelPlayer.playerId);
		h.heroRenderer.playFakeHealAnim();
	}
}
