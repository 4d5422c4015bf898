/*
 * A camera-wide particle spawner. Each time its timer completes, it places two particles just
 * outside the camera view, sends them easing toward a point 20 less in y than the camera centre,
 * and fades them out. A second timer places ripple effects around x, y.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;

public class LogicThrowShitAllOverTutoBoss : ActorComponent
{
	public float x;

	public float y;

	public SimpleTimer timer = new SimpleTimer();

	public SimpleTimer timer2 = new SimpleTimer();

	public float spd = 1f;

	public LogicThrowShitAllOverTutoBoss()
	{
		timer = new SimpleTimer();
		timer.waitMax = 1f;
		timer2 = new SimpleTimer();
		timer2.waitMax = 35f;
	}

	public override void update()
	{
		base.update();
		timer.update();
		checkToCreateNew();
		checkToRipple();
	}

	private void checkToCreateNew()
	{
		if (timer.isCompleted())
		{
			timer.reset();
			createOne();
			createOne();
		}
	}

	private void checkToRipple()
	{
		if (timer2.isCompleted())
		{
			timer2.reset();
			createRipple();
		}
	}

	private void createRipple()
	{
		GameEffectPlayOnce gameEffectPlayOnce = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.HERO_DASH_ANIM, x, y);
		// Ripples land within 30 of x and y on each axis.
		gameEffectPlayOnce.px += MathFlash.random() * 60f - 30f;
		gameEffectPlayOnce.py += MathFlash.random() * 60f - 30f;
	}

	private void createOne()
	{
		GameEffect gameEffect = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.HERO_PARTICULE_CIRCLE, x, y);
		setRandomPosOnEdge(gameEffect);
		LogicGotoEaseInOut logicGotoEaseInOut = gameEffect.addComponent(new LogicGotoEaseInOut()) as LogicGotoEaseInOut;
		logicGotoEaseInOut.pos.x = CameraFlash.mainCamera.px;
		logicGotoEaseInOut.pos.y = CameraFlash.mainCamera.py - 20f;
		logicGotoEaseInOut.distToEaseOut = 20f;
		// Speed is between 1 and 2 and scale between 0.5 and 2.5, so faster particles are smaller:
		// speed 1.5 gives scale 1.
		float speed = 1f + MathFlash.random() * 1f;
		float scale = 0.5f + (2f - speed);
		logicGotoEaseInOut.speedUp(speed);
		gameEffect.renderComponent.animView.gotoAndStop(1);
		gameEffect.renderComponent.animView.setScale(scale);
		Utils.setColorUnity(gameEffect.renderComponent.animView.anim, 14022396u);
		gameEffect.px += MathFlash.random() * 10f - 5f;
		gameEffect.py += MathFlash.random() * 10f - 5f;
		if (MathFlash.random() < 0.5f)
		{
			// Half the particles also get a fade-out whose length grows with speed: speed 1.5
			// gives floorInt(37.5), which is 37.
			EffectFadeOut.addToActor(gameEffect, MathFlash.floorInt(15f + speed * 15f), 16777215u);
		}
		LogicFadeInAlphaToDestroy logicFadeInAlphaToDestroy = LogicFadeInAlphaToDestroy.addToActor(gameEffect);
		logicFadeInAlphaToDestroy.wait = 30f;
		logicFadeInAlphaToDestroy.alphaFadeSpeed = 0.05f;
	}

	public void setRandomPosOnEdge(Actor fx)
	{
		// First a random point inside the view, 100 from its border. Then half the time x is
		// pushed 100 past the left or right edge, otherwise y past the top or bottom, so each edge
		// has a 1/4 chance.
		int margin = 100;
		fx.px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MathFlash.random(), margin);
		fx.py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MathFlash.random(), margin);
		if (MathFlash.random() < 0.5)
		{
			if (MathFlash.random() < 0.5)
			{
				fx.px = CameraFlash.mainCamera.boundsFOV.left - margin;
			}
			else
			{
				fx.px = CameraFlash.mainCamera.boundsFOV.right + margin;
			}
		}
		else if (MathFlash.random() < 0.5)
		{
			fx.py = CameraFlash.mainCamera.boundsFOV.top - margin;
		}
		else
		{
			fx.py = CameraFlash.mainCamera.boundsFOV.bottom + margin;
		}
	}
}
