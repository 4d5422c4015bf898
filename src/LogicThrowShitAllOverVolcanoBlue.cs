using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// Each update spawns two spike debris effects at (x, y) that drift, fade in and get destroyed once
/// they leave the camera bounds.
/// </summary>
public class LogicThrowShitAllOverVolcanoBlue : ActorComponent
{
	public float x;

	public float y;

	public float spd = 1f;

	public override void update()
	{
		base.update();
		this.createOne();
		this.createOne();
	}

	private void createOne()
	{
		GameEffect gameEffect = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.VOLCANO_BLUE_SPIKES, this.x, this.y);
		gameEffect.physicComponent = PhysicComponent.addToActor(gameEffect);
		// The angle falls between -125 and -55, a 70-unit arc around -90.
		float angle = MathFlash.random() * 70f - 125f;
		float speed = 1f + MathFlash.random() * 4f;
		// Faster pieces are smaller: speed is in 1 to 5, so size is in 0 to 4 and the scale is in 0
		// to 1.
		float size = 3f + (2f - speed);
		gameEffect.physicComponent.gravX = MyMath.myCos(angle) * (speed * 0.5f);
		gameEffect.physicComponent.gravY = MyMath.mySin(angle) * (speed * 0.5f);
		gameEffect.renderComponent.animView.setScale(size * 0.25f);
		gameEffect.px += MathFlash.random() * 10f - 5f;
		gameEffect.py += MathFlash.random() * 10f - 5f;
		if (MathFlash.random() < 0.5f)
		{
			// About half of the pieces also fade out, after 15 + speed*15 frames, which is 30 to 90.
			EffectFadeOut.addToActor(gameEffect, MathFlash.floorInt(15f + speed * 15f), 16777215u);
		}
		LogicAlphaOnOff logicAlphaOnOff = gameEffect.addComponent(new LogicAlphaOnOff(gameEffect.renderComponent.animView.anim)) as LogicAlphaOnOff;
		logicAlphaOnOff.isOn = true;
		logicAlphaOnOff.easeSpeed = 0.1f;
		// The alpha starts at 0 and eases toward on at 0.1 per step, so new pieces do not pop in.
		logicAlphaOnOff.visual.alpha = 0f;
		LogicDestroyOutsideOfCamBounds logicDestroyOutsideOfCamBounds = LogicDestroyOutsideOfCamBounds.addToActor(gameEffect);
		logicDestroyOutsideOfCamBounds.offset = 500f;
	}
}
