/*
 * One segment of a spectrum bar: an effect whose collision shapes follow its visibility. Its
 * refresh reapplies the animation, mirroring, rotation and tint that its owner sets on its public
 * fields just before. fadeOut attaches an alpha fade that destroys the segment when it finishes.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class FxSpectrumBarSingle : GameEffect {

	public LogicAlphaOnOff logicAlpha;
	public bool isLast;
	public float rotation;
	public ModelFlashAnimation modelAnim;
	LogicAlphaOnOff logicAlphaOnOff;
	public bool isReversed;
	public float scale = 1;

	public FxSpectrumBarSingle() : base() {
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.FX_SPECTRUM_BAR_SIDE_1_ANIM);
		renderComponent.animView.anim.alpha = 1;
		renderComponent.animView.anim.visible = true;
		modelAnim = ModelFlashAnimationEnum.FX_SPECTRUM_BAR_SIDE_1_ANIM;

		// Registers collisions from the visual; hide removes them and show adds them back.
		CheckNewCollisions(renderComponent.animView.anim);

	}

	public override void destroy() {
		base.destroy();
		// Removes the fade logic that fadeOut added, if any.
		if (logicAlphaOnOff != null) logicAlphaOnOff.destroyAndRemoveFromActor();
	}

	public void hide() {
		if (destroyed) return;
		renderComponent.animView.anim.visible = false;
		RemoveVisualCollisions();
	}

	public void show() {
		if (destroyed) return;
		// The early return avoids re-adding collisions to a segment that is already visible.
		if (renderComponent.animView.anim.visible) return;
		renderComponent.animView.anim.visible = true;
		CheckNewCollisions(renderComponent.animView.anim);
	}

	public override void refresh() {
		base.refresh();
		// Resets to frame 1 before the animation is set again on each refresh.
		renderComponent.animView.gotoAndStop(1);
		renderComponent.animView.setAnim(modelAnim);
		refreshChild();
	}

	void refreshChild() {
		DisplayObject child = getChild();
		if (child == null) return;
		// Reversal mirrors the child horizontally and negates the rotation on the child's own
		// first child.
		child.scaleX = scale * (isReversed ? -1 : 1);
		child.scaleY = scale;

		getChildChild().rotation = rotation * (isReversed ? -1 : 1);

		if (isLast) {
			// The last segment is tinted 0xffffff to mark the bar's tip; the others lose any tint.
			Utils.setColorUnity(child, 0xffffff);
		} else {
			Utils.resetColor(child);
		}
	}

	public LogicAlphaOnOff fadeOut(float speed) {
		logicAlphaOnOff = new LogicAlphaOnOff(renderComponent.animView.anim);
		addComponent(logicAlphaOnOff);
		// With isOn false and alpha starting at 1, it fades from fully opaque at easeSpeed, then
		// callbackOnReach destroys the segment.
		logicAlphaOnOff.isOn = false;
		logicAlphaOnOff.autoSetVisible = false;
		logicAlphaOnOff.start();
		logicAlphaOnOff.visual.alpha = 1;
		logicAlphaOnOff.easeSpeed = speed;
		logicAlphaOnOff.callbackOnReach = new Callback(destroy);



		return logicAlphaOnOff;
	}

	MovieClip getChild() {
		return renderComponent.animView.anim.getChildAt(0) as MovieClip;
	}

	DisplayObject getChildChild() {
		MovieClip c = getChild();
		if (c == null) return null;
		return c.getChildAt(0);
	}

	//This is a custom code for boss 2.
	public void blink() {
		EffectFadeOut.addToActor(this, 30, 0xffffff);
	}

}
