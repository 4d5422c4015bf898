/*
 * Sprays meteor effects out from a point (x, y) on the map's back layer. Each time the first timer
 * completes, one particle is created with a random direction, strength, scale and offset. About
 * half are restyled as smaller dash animations with weaker acceleration. While the second timer is
 * enabled, each time it completes it adds an impact ripple near the point.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

internal class LogicThrowShitAllOver : ActorComponent
{
	public float x;

	public float y;

	public SimpleTimer timer = new SimpleTimer();

	public SimpleTimer timer2 = new SimpleTimer();

	public float spd = 1f;

	public LogicThrowShitAllOver()
	{
		this.timer = new SimpleTimer();
		this.timer.waitMax = 1f;
		this.timer2 = new SimpleTimer();
		// The ripple timer waits 15 against the spawn timer's 1, so ripples come far less often
		// than particles.
		this.timer2.waitMax = 15f;
	}

	public override void update()
	{
		base.update();
		this.timer.update();
		// The spawn timer always advances. Disabling timer2 pauses ripples only.
		if (this.timer2.enabled)
		{
			this.timer2.update();
		}
		this.checkToCreateNew();
		this.checkToRipple();
	}

	private void checkToCreateNew()
	{
		if (!this.timer.isCompleted())
		{
			return;
		}
		this.timer.reset();
		GameEffect gameEffect = this.createOne();
		if (MathFlash.random() < 0.5f)
		{
			gameEffect.renderComponent.setAnim(ModelFlashAnimationEnum.HERO_DASH_ANIM);
			gameEffect.renderComponent.animView.fps = 30f;
			// The restyled particles keep their direction but get 30% of the acceleration, and
			// their scale is reset to half of the new animation's scaleX.
			gameEffect.physicComponent.gravX *= 0.3f;
			gameEffect.physicComponent.gravY *= 0.3f;
			float scale = gameEffect.renderComponent.animView.anim.scaleX;
			scale *= 0.5f;
			gameEffect.renderComponent.animView.setScale(scale);
		}
	}

	private void checkToRipple()
	{
		if (!this.timer2.isCompleted())
		{
			return;
		}
		this.timer2.reset();
		this.createRipple();
	}

	private void createRipple()
	{
		GameEffectPlayOnce gameEffectPlayOnce = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_PARADISE_METEOR_IMPACT, this.x, this.y);
		gameEffectPlayOnce.px += MathFlash.random() * 60f - 30f;
		gameEffectPlayOnce.py += MathFlash.random() * 60f - 30f;
	}

	private GameEffect createOne()
	{
		ModelFlashAnimation anim = ModelFlashAnimationEnum.FX_PARADISE_METEOR;
		GameEffect gameEffect = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, anim, this.x, this.y);
		gameEffect.physicComponent = PhysicComponent.addToActor(gameEffect);
		float angle = MathFlash.random() * 360f;
		float strength = 1f + MathFlash.random();
		// Stronger particles are drawn smaller: strength 1.2 gives a scale of 1.3.
		float scale = 0.5f + (2f - strength);
		// The acceleration points along the random angle with a size of strength times spd.
		gameEffect.physicComponent.gravX = MyMath.myCos(angle) * (strength * 1f) * this.spd;
		gameEffect.physicComponent.gravY = MyMath.mySin(angle) * (strength * 1f) * this.spd;
		gameEffect.renderComponent.animView.setScale(scale);
		gameEffect.px += MathFlash.random() * 60f - 30f;
		gameEffect.py += MathFlash.random() * 60f - 30f;
		if (MathFlash.random() < 0.5f)
		{
			// Half the particles fade over floor(15 + strength * 15) steps, for example 37 at
			// strength 1.5.
			EffectFadeOut.addToActor(gameEffect, MathFlash.floorInt(15f + strength * 15f), 16777215u);
		}
		// Particles are destroyed once they leave the camera bounds.
		LogicDestroyOutsideOfCamBounds.addToActor(gameEffect);
		return gameEffect;
	}
}
