/*
 * Drives an inner EffectRotate whose distances are this effect's distances times a tween value, so
 * the sway amplitude follows that tween. start adds both to the actor, and update copies the
 * values across each frame; with xDistance 100 and tween value 0.3 the inner distance is 30. The
 * apply and cancel overrides are empty, so the wrapper itself moves nothing.
 */
using UnityEngine;

public class EffectRotateWithTween : EffectRotate
{
	private EffectRotate effectRotate;

	public TweenNumberComponent tween;

	public EffectRotateWithTween()
	{
		this.effectRotate = new EffectRotate();
		this.tween = new TweenNumberComponent();
		this.tween.value = 0f;
		this.tween.gotoValue = 1f;
		this.tween.ease = 0.005f;
		this.xDistance = 100f;
		this.yDistance = 0f;
		this.speedRotX = 1f;
		this.speedRotY = 0f;
	}

	public override void start()
	{
		base.start();
		this.actor.addComponent(this.effectRotate);
		this.actor.addComponent(this.tween);
	}

	public override void update()
	{
		base.update();
		this.effectRotate.xDistance = this.xDistance * this.tween.value;
		this.effectRotate.yDistance = this.yDistance * this.tween.value;
		this.effectRotate.speedRotX = this.speedRotX;
		this.effectRotate.speedRotY = this.speedRotY;
	}

	public override void applyChanges()
	{
	}

	public override void cancelPreviousChanges()
	{
	}
}
