/*
 * Cavern light effect in the fore2 FX layer that copies the main camera's position on every update
 * and scales its animation to a tweened value. The preset methods set the scale, the tween value
 * and the tween target together, so the light jumps straight to the new size. setScaleWithEase
 * changes only the target, so the tween eases toward it.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapCavernLight : GameEffect
{
	public TweenNumberComponent tween;
	public LogicMapCavernLight()
	{
		this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.fore2FxVisual, ModelFlashAnimationEnum.FX_CAVERN_LIGHT);
		this.renderComponent.animView.setScale(1f);
		this.tween = new TweenNumberComponent();
		this.tween.gotoValue = 1f;
		this.tween.value = 1f;
		this.tween.ease = 0.01f;
	}
	public override void start()
	{
		base.start();
		// The tween starts advancing only once it is added here; until then update reads the value
		// 1 set in the constructor.
		this.addComponent(this.tween);
	}
	public override void update()
	{
		base.update();
		this.px = CameraFlash.mainCamera.px;
		this.py = CameraFlash.mainCamera.py;
		this.renderComponent.animView.setScale(this.tween.value);
	}
	internal void setForTriangleAnim()
	{
		this.renderComponent.animView.setScale(1.25f);
		this.tween.gotoValue = 1.25f;
		this.tween.value = 1.25f;
	}
	public void setForCavern()
	{
		this.renderComponent.animView.setScale(1f);
		this.tween.gotoValue = 1f;
		this.tween.value = 1f;
	}
	public void setForIndustry()
	{
		this.renderComponent.animView.setScale(1f);
		this.tween.gotoValue = 1f;
		this.tween.value = 1f;
	}
	public void setScaleWithEase(float n)
	{
		// Only the target changes; the current value moves toward it at ease 0.01.
		this.tween.gotoValue = n;
	}
	internal void show(bool b)
	{
		this.renderComponent.animView.anim.visible = b;
	}
}
