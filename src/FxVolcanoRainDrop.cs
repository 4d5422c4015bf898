/*
 * Falling drop effect that starts at a random spot on the camera's left or top edge and moves at
 * speed 30 along the given angle, with its sprite turned to follow that velocity. Each update
 * compares the drop's height with the water surface at its x, or with the camera's bottom edge
 * when there is no water map. Once the drop passes that height it plays a splash, only if it is on
 * camera, and destroys itself.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxVolcanoRainDrop : GameEffect {

	public bool hasMinimum;
	public float min;
	private FxWaterMap fxWater;
	public ModelFlashAnimation modelAnimSplash = ModelFlashAnimationEnum.FX_VOLCANO_RAINDROP_SPLASH_ANIM;
	private LogicMapVolcan_Entry logic;

	public FxVolcanoRainDrop (FxWaterMap pFxWater, float angle, ModelFlashAnimation modelAnim) {
		fxWater = pFxWater;
		renderComponent = RenderComponent.addToActor (this, CameraFlashContainers.instance.backFxVisual, modelAnim);
		physicComponent = PhysicComponent.addToActor (this);
		// Velocity must be set before the refresh call below, because refresh reads it to set the
		// sprite rotation.
		physicComponent.vx = MyMath.myCos (angle) * 30;
		physicComponent.vy = MyMath.mySin (angle) * 30;
		placeRandomPos ();
		refresh ();
	}

	public void placeRandomPos () {
		// Even odds between spawning on the left edge and on the top edge.
		if (MathFlash.random () < 0.5f) {
			placeLeft ();
		} else {
			placeUp ();
		}
	}

	public override void update () {
		base.update ();
		checkToLandOnWater ();
	}

	private void checkToLandOnWater () {
		// With hasMinimum, drops left of min never splash; they are only destroyed after falling
		// 100 past the camera's bottom edge.
		if (hasMinimum) {
			if (px < min) {
				if (py > CameraFlash.mainCamera.boundsFOV.bottom + 100) destroy ();
				return;
			}
		}
		// Drops more than 50 below the surface do not splash, so those spawned under it do not
		// splash at once; they are removed once past the screen.
		if (py > getHeightToDestroy () + 50) {
			if (py > CameraFlash.mainCamera.boundsFOV.bottom + 100) destroy ();
			return;
		}
		// Reached only when py lies just under the surface; for example, with a surface at 400,
		// drops with py from just over 400 up to 450 splash.
		if (py > getHeightToDestroy()) {
			creaeSplashAndDestroy ();
		}
	}

	/// <summary>
	/// Falls back to the camera's bottom edge when no water map was given.
	/// </summary>
	public float getHeightToDestroy () {
		if (fxWater == null)
			return CameraFlash.mainCamera.boundsFOV.bottom;
		return fxWater.getHeightAt (px);
	}

	private void creaeSplashAndDestroy () {
		// The splash is skipped off screen, but the drop is destroyed either way.
		if(CameraFlash.mainCamera.isInFieldOfVIew(this))
		{

			GameEffectPlayOnce.createStaticFx (CameraFlashContainers.instance.foreFxVisual, modelAnimSplash, px, getHeightToDestroy ());
		}

		destroy ();
	}


	void placeLeft () {
		px = CameraFlash.mainCamera.boundsFOV.left;
		// Starts 100 above a random in-bounds y.
		py = CameraFlash.mainCamera.getRandomYInBounds(MathFlash.random()) - 100;
	}

	void placeUp () {
		px = CameraFlash.mainCamera.getRandomXInBounds(MathFlash.random());
		py = CameraFlash.mainCamera.boundsFOV.top;
	}

	void placeUpRight () {
		px = CameraFlash.mainCamera.boundsFOV.left + 200 + MathFlash.random () * 800;
		py = CameraFlash.mainCamera.boundsFOV.top;
	}

	public override void refresh () {
		base.refresh ();
		// Rotation is the velocity direction plus a 90 offset.
		renderComponent.animView.rotation = MyMath.GetRotationFromVelocity (physicComponent.vx, physicComponent.vy) + 90;
	}
}
