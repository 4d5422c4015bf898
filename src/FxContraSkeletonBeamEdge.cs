/*
 * One end of a skeleton beam: a registered actor with physics. Wall rebounds trigger a squash, and
 * refresh applies modelAnim. bounceToFadeOut stops all motion, adds a fade-to-destroy with a wait
 * of 30 and squashes. Both squash methods return early when an EffectSquash is already attached,
 * so squashes do not stack.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxContraSkeletonBeamEdge : Actor
{
	public LogicReboundOnWalls logicRebound;
	public bool autoRotateAnimBasedOnPhysic;
	public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.FX_CONTRA_EDGE_1_ANIM;
	public FxContraSkeletonBeamEdge()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		// The constructor uses the default animation; set modelAnim and call refresh to apply
		// another one.
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, modelAnim);
		physicComponent = PhysicComponent.addToActor(this);
		logicRebound = (addComponent(new LogicReboundOnWalls()) as LogicReboundOnWalls);
		logicRebound.callbackOnBounce = new Callback(animBounce);
	}
	public override void refresh()
	{
		base.refresh();
		renderComponent.animView.setAnim(modelAnim);
		renderComponent.animView.refresh();
	}
	public override void update()
	{
		base.update();
		if (autoRotateAnimBasedOnPhysic)
		{
			updateRotation();
		}
	}
	private void updateRotation()
	{
		// When autoRotateAnimBasedOnPhysic is set, the sprite faces the direction of its velocity.
		renderComponent.animView.rotation = MyMath.GetRotationFromVelocity(physicComponent.vx, physicComponent.vy);
		renderComponent.animView.refresh();
	}
	public void bounceToFadeOut()
	{
		physicComponent.vx = 0f;
		physicComponent.vy = 0f;
		physicComponent.gravX = 0f;
		physicComponent.gravY = 0f;
		LogicFadeInAlphaToDestroy logicFadeInAlphaToDestroy = LogicFadeInAlphaToDestroy.addToActor(this);
		logicFadeInAlphaToDestroy.wait = 30f;
		animBounce();
	}
	public void animBounce()
	{
		if (base.getComponent(typeof(EffectSquash)) != null)
		{
			return;
		}
		EffectSquash effectSquash = EffectSquash.addToActor(this);
		effectSquash.numRevolution = 2;
	}
	public void animSmallBounce()
	{
		if (base.getComponent(typeof(EffectSquash)) != null)
		{
			return;
		}
		EffectSquash effectSquash = EffectSquash.addToActor(this);
		effectSquash.numRevolution = 2;
		// Same as animBounce but with half the maximum squash scale.
		effectSquash.xScaleMax *= 0.5f;
		effectSquash.yScaleMax *= 0.5f;
	}
}
