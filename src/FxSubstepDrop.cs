/*
 * A falling drop that hurts any target it touches. It enters just above the camera's top edge and
 * falls under gravity while spinning and squashing. It bursts when it reaches the water surface of
 * the scene's FxSubstepWaterSpawn, or 200 units below the camera. start looks that water spawn up
 * in the fx manager, and without it only the camera limit applies. The burst sprays 15 gravity
 * particles at the surface and makes a small wave, unless hasToCreateRipple is false.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
public class FxSubstepDrop : Spawn {

    /// <summary>
    /// Base angle for the particle spray; createHitFloorParticles switches it to 270.
    /// </summary>
    int rotParticleStartOffset = 90;
	/// <summary>
	/// Particle counter; it also indexes the metaspawn random so the spray angles repeat for the
	/// same spawn.
	/// </summary>
	int numParticle;

	FxSubstepWaterSpawn fxWater;

	public bool hasToCreateRipple = true;

	public FxSubstepDrop() {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.ammoVisual, ModelFlashAnimationEnum.NULL);
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_SUBSTEP_LAVA_PARTICLE_ANIM);
        physicComponent = PhysicComponent.addToActor(this);
		physicComponent.gravY = 0.4f;
		LogicRotate.addToActor(this);
	}

	public override void start() {
		base.start();
		fxWater = MainGame.instance.gameSceneManager.gameScene.fxManager.getFirst(typeof(FxSubstepWaterSpawn)) as FxSubstepWaterSpawn;
		createDropCreationParticles();
		animSquash();
	}

	void animSquash() {
		EffectSquash e = EffectSquash.addToActor(this);
		e.numRevolution = 2;
	}

	public override void setRandomPos() {
		px = CameraFlash.mainCamera.getRandomXInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
		py = CameraFlash.mainCamera.boundsFOV.top - 50;
	}

    public override void update() {
        base.update();
        checkCol();
        checkToExplode();
    }

    void checkCol() {
        // The hit radius is 0.75 of the drawn width.
        CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, renderComponent.animView.anim.width * 0.75f, 0, 0);
    }

    void checkToExplode() {
        if (!hasToExplode()) return;

        explodeAndDestroy();
    }

	bool hasToExplode() {
		if (py > getYMax()) return true;
		return false;
	}

	float getYMax() {
		float yMaxCamBounds = CameraFlash.mainCamera.boundsFOV.bottom + 200;
		// Same default as the camera limit; the water height replaces it when a water spawn
		// exists.
		float yMaxFloor = CameraFlash.mainCamera.boundsFOV.bottom + 200;
		if (fxWater != null)
			yMaxFloor = fxWater.fxWater.getHeightAt(px);
		// The smaller y of the two, the one higher on screen, is the limit.
		return MathFlash.min(yMaxFloor, yMaxCamBounds);
	}

	public void explodeAndDestroy() {

		if (hasToCreateRipple) {
			// Puts the drop on the surface so the particles and the wave start there.
			py = getYMax();
			createHitFloorParticles();
			if (fxWater != null)
				fxWater.fxWater.fakeWaveSmall(px, 0.5f);
		}
		destroy();
	}

	void createDropCreationParticles() {
		for (int j = 0; j < 5; j++) {
			// Three bursts of five, with forces 1.0–1.4, 2.0–2.4 and 3.0–3.4.
			createParticule(j * 0.1f + 1, 0, 0.025f);
			createParticule(j * 0.1f + 2, 0, 0.025f);
			createParticule(j * 0.1f + 3, 0, 0.025f);
		}


	}

	void createHitFloorParticles() {
		rotParticleStartOffset = 270;
		for (int j = 0; j < 5; j++) {
			// Forces 1–5, 2–6 and 3–7, stronger than at launch.
			createParticuleWithGrav(j + 1, 0, 0.025f);
			createParticuleWithGrav(j + 2, 0, 0.025f);
			createParticuleWithGrav(j + 3, 0, 0.025f);
		}
	}

	GameEffect createParticule(float force, float wait, float alphaSpeed) {

		GameEffect h = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.HERO_PARTICULE_SQUARE, px + MathFlash.random() * 20 - 10, py + MathFlash.random() * 20 - 10);
		h.physicComponent = PhysicComponent.addToActor(h);
		h.renderComponent.animView.gotoAndStop(1);
		Utils.setColorUnity(h.renderComponent.animView.anim, 0xff1d71);

		// Spreads the angle ±30 degrees around the base angle.
		float rNew = rotParticleStartOffset + MyMath.randomFromMetaSpawn(metaSpawn,numParticle) * 60 - 30;
		h.physicComponent.vx = MyMath.myCos(rNew) * force;
		h.physicComponent.vy = MyMath.mySin(rNew) * force;
		// Adds extra jitter of up to half the force in each direction.
		h.physicComponent.vx += MathFlash.random() * force - force * 0.5f;
		h.physicComponent.vy += MathFlash.random() * force - force * 0.5f;


		// Shrinks the particle to zero scale and destroys it when done.
		EffectScaleBackTo1 c = EffectScaleBackTo1.addToActor(h, 1, 1);
		c.ease = 0.05f;
		c.scaleGotoX = 0;
		c.scaleGotoY = 0;
		c.destroyActorOnEnd = true;
		LogicFadeInAlphaToDestroy logicFadeOut = LogicFadeInAlphaToDestroy.addToActor(h);
		logicFadeOut.wait = wait;
		logicFadeOut.alphaFadeSpeed = alphaSpeed;
		LogicSlowDownFadeOut.addToActor(h);

		numParticle++;

		return h;
	}

	GameEffect createParticuleWithGrav(float force, float wait, float alphaSpeed) {
		GameEffect h = createParticule(force, wait, alphaSpeed);
		h.physicComponent.gravY = 0.02f;
		return h;
	}

	public static FxSubstepDrop create() {
		FxSubstepDrop f = new FxSubstepDrop();

		return f;
	}

}
