/*
 * Plays a part-death animation at a given clip's position and scale, and destroys itself when that
 * animation ends. At frame 2 explode adds a half-size bubble pop and a camera shake, and throws
 * four broken-arm pieces with random drift and spin.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;
using UnityEngine;

public class FxBossFinal2ArmDie : GameEffect
{
	private MovieClip visual;

	public FxBossFinal2ArmDie(MovieClip pVisual)
	{
		this.visual = pVisual;
		this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_BOSS_PART_DIE_ANIM);
		this.renderComponent.animView.addCallbackOnFrame(new Callback(this.explode), 2);
		this.renderComponent.animView.addEndCallback(new Callback(this.destroy));
		this.renderComponent.animView.setScale(this.visual.scaleX);
		this.px = this.visual.x;
		this.py = this.visual.y;
		this.refresh();
	}

	private void explode()
	{
		GameEffectPlayOnce gameEffectPlayOnce = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_BUBBLE_POP_ANIM, this.px, this.py);
		gameEffectPlayOnce.renderComponent.animView.setScale(0.5f);
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 30f, 30f);
		for (int i = 0; i < 4; i++)
		{
			this.createParticle();
		}
	}

	private void createParticle()
	{
		GameEffect gameEffect = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, this.getRandomAnim(), this.px, this.py);
		// Each piece starts within ±50 of the centre on both axes.
		gameEffect.px += MathFlash.random() * 100f - 50f;
		gameEffect.py += MathFlash.random() * 100f - 50f;
		gameEffect.physicComponent = PhysicComponent.addToActor(gameEffect);
		gameEffect.physicComponent.vx = MathFlash.random() * 10f - 5f;
		// Horizontal speed is between -5 and 5 and vertical speed between -8 and -2, later bent by
		// gravity 0.25.
		gameEffect.physicComponent.vy = -MathFlash.random() * 6f - 2f;
		gameEffect.physicComponent.gravY = 0.25f;
		LogicRotate logicRotate = LogicRotate.addToActor(gameEffect);
		logicRotate.rotateSpeed = 5f + MathFlash.random() * 10f;
	}

	private ModelFlashAnimation getRandomAnim()
	{
		// Four equal bands of 0.25 choose among the four broken-arm animations.
		float rand = MathFlash.random();
		if (rand < 0.25f)
		{
			return ModelFlashAnimationEnum.FX_BROKEN_ARM_1_ANIM;
		}
		if (rand < 0.5f)
		{
			return ModelFlashAnimationEnum.FX_BROKEN_ARM_2_ANIM;
		}
		if (rand < 0.75f)
		{
			return ModelFlashAnimationEnum.FX_BROKEN_ARM_3_ANIM;
		}
		return ModelFlashAnimationEnum.FX_BROKEN_ARM_4_ANIM;
	}
}
