/*
 * A large spike enemy that appears at the right edge of the camera view. It eases toward a point
 * ahead of the camera while it grows and spins, then detonates on a fixed timer. start queues ten
 * white fades, then a blink that also speeds the spin, then boom at 5000. onWarningTimeComplete
 * can jump it to its target and detonate it at once. boom fires one ring of 16 RedAmmo shots and
 * destroys the actor. It then queues ten more rings on the main camera, each turned a further 15
 * degrees.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;
using System;

public class ExplodingSpikesBig : Enemy
{
	/// <summary>
	/// Spin component: its speed starts at 5 and startBlink adds another 5.
	/// </summary>
	private LogicRotate rotate;
	/// <summary>
	/// Target the actor eases toward in update; setRandomPos sets it.
	/// </summary>
	public Point gotoPoint = new Point();
	public ExplodingSpikesBig()
	{
		renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_EXPLODING_SPIKE_ANIM);
		renderComponent.animView.scaleX = 2f;
		renderComponent.animView.scaleY = 2f;
		setRandomPos();
		rotate = LogicRotate.addToActor(this);
		rotate.rotateSpeed = 5f;
		// Base radius only: update sets it to 10 times the current horizontal scale, so the hitbox
		// grows with the sprite (20 at the starting scale of 2).
		circleColComponent.circleCol.radius = 10f;
		refresh();
	}
	public override void setRandomPos()
	{
		px = CameraFlash.mainCamera.boundsFOV.right;
		// The y draw and the target draw use metaSpawn indices 0 and 1, so they come from separate
		// random values.
		py = CameraFlash.mainCamera.getRandomYInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
		// The target sits 100 units right of the camera centre plus up to 300 more by the draw,
		// e.g. a draw of 0.5 gives camera x + 250.
		gotoPoint.x = CameraFlash.mainCamera.px + 100f + MyMath.randomFromMetaSpawn(metaSpawn, 1) * 300f;
		gotoPoint.y = CameraFlash.mainCamera.py;
	}
	public override void start()
	{
		base.start();
		// Fades come every 500 up to 2750, then every 250 up to 4500, so the flashing speeds up
		// before the blink at 4750 and the explosion at 5000.
		CallbackTimerEffect.addWaitCallFctToActor(this, fadeWhite, 1750f, true);
		CallbackTimerEffect.addWaitCallFctToActor(this, fadeWhite, 2250f, true);
		CallbackTimerEffect.addWaitCallFctToActor(this, fadeWhite, 2750f, true);
		CallbackTimerEffect.addWaitCallFctToActor(this, fadeWhite, 3000f, true);
		CallbackTimerEffect.addWaitCallFctToActor(this, fadeWhite, 3250f, true);
		CallbackTimerEffect.addWaitCallFctToActor(this, fadeWhite, 3500f, true);
		CallbackTimerEffect.addWaitCallFctToActor(this, fadeWhite, 3750f, true);
		CallbackTimerEffect.addWaitCallFctToActor(this, fadeWhite, 4000f, true);
		CallbackTimerEffect.addWaitCallFctToActor(this, fadeWhite, 4250f, true);
		CallbackTimerEffect.addWaitCallFctToActor(this, fadeWhite, 4500f, true);
		CallbackTimerEffect.addWaitCallFctToActor(this, startBlink, 4750f, true);
		CallbackTimerEffect.addWaitCallFctToActor(this, boom, 5000f, true);
	}
	private void fadeWhite()
	{
		EffectFadeOut.addToActor(this, 10, 16777215u);
	}
	public override void onWarningTimeComplete()
	{
		base.onWarningTimeComplete();
		px = gotoPoint.x;
		py = gotoPoint.y;
		// The actor snaps to gotoPoint first, so the explosion happens at the target rather than
		// wherever the easing had got to.
		boom();
	}
	private void startBlink()
	{
		EffectBlinking.addToActor(this, 60, 16777215u);
		rotate.rotateSpeed += 5f;
	}
	public override void update()
	{
		base.update();
		if (!destroyed)
		{
			// Growth is linear: 0.05 per update times game speed, e.g. scale 2 becomes 3 after 20
			// updates at speed 1, and the radius below goes from 20 to 30.
			renderComponent.animView.scaleX += 0.05f * GameSpeed.getSpeed();
			renderComponent.animView.scaleY += 0.05f * GameSpeed.getSpeed();
			circleColComponent.circleCol.radius = 10f * renderComponent.animView.scaleX;
			// Each update covers 10% of the remaining distance times game speed, so the approach
			// slows: 100 away, then 90, then 81.
			px += (gotoPoint.x - px) * 0.1f * GameSpeed.getSpeed();
			py += (gotoPoint.y - py) * 0.1f * GameSpeed.getSpeed();
		}
	}
	private void boom()
	{
		explode(0);
		destroy();
		EffectFlashColor effectFlashColor = EffectFlashColor.create(16777215u, 10);
		effectFlashColor.prct = 0.5f;
		for (int i = 0; i < 10; i++)
		{
			// These callbacks are attached to the main camera, not to this actor. Ring i has a
			// rotation offset of i*15 (0 to 135) and fires after (i+1)*5, i.e. at 5, 10 and so on
			// up to 50.
			CallbackWaitEffect.addWaitCallbackToActor(CameraFlash.mainCamera, new Callback<int>(explode, i * 15), (i + 1) * 5);
		}
	}
	private void explode(int rot)
	{
		// Each call adds a new weapon circle and fires it once: 16 RedAmmo shots at circle
		// velocity 30, the whole ring turned by rot.
		WeaponCircleComponent weaponCircleComponent = WeaponCircleComponent.addWeaponCircleToActor(this);
		weaponCircleComponent.ammoNum = 16f;
		weaponCircleComponent.circleVelocity = 30f;
		weaponCircleComponent.ammoClass = typeof(RedAmmo);
		weaponCircleComponent.rotOffset = rot;
		weaponCircleComponent.shoot(0f, 0f);
	}
	public static ExplodingSpikesBig create()
	{
		return new ExplodingSpikesBig();
	}
}
