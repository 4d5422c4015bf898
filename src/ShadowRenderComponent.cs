/*
 * Renders an actor like RenderComponent and adds a second view of the same animation as a shadow
 * in the back fx container. The shadow is tinted black at half alpha and offset by shadowOffset,
 * (4, 4) by default. It follows the main view's frame when the animation has more than one frame.
 * It also copies the main view's scale and rotation unless autoUpdateScaleAndRotation is cleared.
 * refresh places the shadow from the actor position and visual offsets instead, and destroy
 * removes it together with the main view.
 */
using UnityEngine;
public class ShadowRenderComponent : RenderComponent {

	public FlashAnimationView animShadowView;
	public Point shadowOffset = new Point(4, 4);
	public bool autoUpdateScaleAndRotation = true;

	public ShadowRenderComponent(DisplayObjectContainer parentVisual) : base(parentVisual) {
		this.animShadowView = new FlashAnimationView(CameraFlashContainers.instance.backFxVisual);
	}

	public override void start() {
		base.start();
		this.animShadowView.x = actor.px;
		this.animShadowView.y = actor.py;
		this.animShadowView.update();
	}

	public void setShadowVisible(bool b) {
		this.animShadowView.anim.visible = b;
	}

	public override void setAnim(ModelFlashAnimation modelAnim) {
		base.setAnim(modelAnim);
		// Because of this override, every animation set through setAnim is also applied to the
		// shadow.
		setShadowFromAnim(modelAnim);
	}

	public void setShadowFromAnim(ModelFlashAnimation modelAnim) {
		animShadowView.setAnim(modelAnim);
		if (animShadowView.hasAnim()) {
			Utils.setColorUnity255(this.animShadowView.anim, 0, 0, 0, 1f);
			this.animShadowView.anim.alpha = 0.5f;
		}

	}

	public override void update() {
		base.update();
		this.animShadowView.x = this.animView.x + this.shadowOffset.x;
		this.animShadowView.y = this.animView.y + this.shadowOffset.y;
		this.updateScaleAndRotation();
		// Frame sync is skipped for missing or single-frame animations.
		if (animShadowView.hasAnim() && animShadowView.getNbFrames() > 1) {
			animShadowView.gotoAndStop(this.animView.getCurrentFrame());
		}
		this.animShadowView.update();
	}

	private void updateScaleAndRotation() {
		if (this.autoUpdateScaleAndRotation == false) return;
		this.animShadowView.scaleX = this.animView.scaleX;
		this.animShadowView.scaleY = this.animView.scaleY;
		this.animShadowView.rotation = this.animView.rotation;
	}

	protected override void Pool() {
	}

	public override void refresh() {
		base.refresh();
		this.animShadowView.x = actor.px + this.xVisualOffset;
		this.animShadowView.y = actor.py + this.yVisualOffset;
		// refresh copies scale and rotation even when autoUpdateScaleAndRotation is false.
		this.animShadowView.rotation = this.animView.rotation;
		this.animShadowView.scaleX = this.animView.scaleX;
		this.animShadowView.scaleY = this.animView.scaleY;
		this.animShadowView.refresh();
	}

	public override void destroy() {
		base.destroy();
		this.animShadowView.destroy();
	}

	public static ShadowRenderComponent addToActorShadow(Actor actor, DisplayObjectContainer parentVisual, ModelFlashAnimation modelAnim) {
		ShadowRenderComponent r = new ShadowRenderComponent(parentVisual);
		r.setAnim(modelAnim);
		actor.addComponent(r);
		return r;
	}

	public static int PoolSize() {
		return m_pool.Size;
	}

	private static ActorComponentPool<ShadowRenderComponent> m_pool = new ActorComponentPool<ShadowRenderComponent>();
}
