/*
 * Animates a meteor that flies from the top of the camera view at a fixed angle and speed,
 * spinning, leaving tinted particles and rotating its sprite to match its velocity. Each update
 * checks it against the water surface of the given FxWaterMap. A foreground meteor, with scale at
 * least 1, makes a wave, spreads a blue colour change across the water slices, splashes, sets off
 * delayed explosions and runs callOnImpact before destroying itself. A background meteor, made at
 * half scale and darkened, leaves only a small surface particle.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxVolcanoBlueMeteor : GameEffect {
	public float 							angle;
	public float 							speed				= 30;
	public float 							scale				= 1f;
	public bool 							canTransitiontoBlue	= true;

	PhysicComponentTimed					physicComponentTimed;
	public Callback 						callOnImpact;
	FxWaterMap 								fxWater;
	SimpleTimer 							simpleTimer = new SimpleTimer();



// *** ACCESSOR | ACCESSEUR | SETTER & GETTER
// *** CONSTRUCTORS | CONSTRUCTEURS

	public FxVolcanoBlueMeteor( FxWaterMap pFxWater, float pAngle, float pSpeed ) {
		fxWater = pFxWater;
		angle = pAngle;
		speed = pSpeed;
		renderComponent 		= RenderComponent.addToActor( this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.VOLCANO_BLUE_SPIKES );
		physicComponentTimed 			= PhysicComponentTimed.addToActor( this );

		// Velocity is fixed at construction from angle and speed; later code reads speed and angle
		// again for the particles.
		physicComponentTimed.vx 		= MyMath.myCos( angle ) * speed;
		physicComponentTimed.vy 		= MyMath.mySin( angle ) * speed;

		LogicRotate logicRotate 			= LogicRotate.addToActor( this );
		logicRotate.rotateSpeed 		= 5;

		// Sets the interval between particle spawns in checkToCreatParticle.
		simpleTimer.waitMax				= 3;
		// placeRandomPos uses placeUp: the top edge of the camera view, at a random x shifted 400
		// to the left.
		placeRandomPos();
		refresh();
	}

	public void setScale( float pScale ) { 
		scale = pScale;
		renderComponent.animView.setScale( pScale );
	}


// *** MAIN & COROUTINES | PRINCIPALE & ROUTINES
// *** PROPERTIES | PROPRIETES
// *** MODIFIERS | MODIFICATEURS

	void placeRandomPos() {
		placeUp();
	}

	public override void update() { 
		base.update();
		checkToLandOnWater();
		checkToCreatParticle();
	}

	void checkToCreatParticle() {
		// checkToLandOnWater runs first in the same update and may already have destroyed the
		// meteor, so this stops particles from spawning after impact.
		if( destroyed )	return;
		simpleTimer.update();
		if( !simpleTimer.isCompleted() )	return;
		simpleTimer.reset();

		float anglePart = angle + MathFlash.random() * 10 - 5 + 180;
		// Particles move at 20% to 40% of the meteor speed: at speed 35 that is 7 to 14.
		float speedPart = speed * ( 0.2f + MathFlash.random() * 0.2f );
		// Spawn point is jittered by up to 35 units each way, scaled, so a half-scale background
		// meteor spreads its particles over ±17.5.
		GameEffect ge = GameEffect.createFx( renderComponent.animView.visual, ModelFlashAnimationEnum.FX_VOLCANO_METEOR_PARTICLE, px + ( MathFlash.random() * 70 - 35 ) * scale , py + ( MathFlash.random() * 70 - 35 ) * scale );
		ge.physicComponent 			= PhysicComponent.addToActor( ge );
		ge.physicComponent.vx 		= MyMath.myCos( angle ) * speedPart;
		ge.physicComponent.vy 		= MyMath.mySin( angle ) * speedPart;
		// Copying the meteor's colour channels lets the particles share its tint, including the
		// darkening applied by createInBackground.
		ge.renderComponent.animView.anim.transform.colorTransform.color.r 	= renderComponent.animView.anim.transform.colorTransform.color.r;
		ge.renderComponent.animView.anim.transform.colorTransform.color.g 	= renderComponent.animView.anim.transform.colorTransform.color.g;
		ge.renderComponent.animView.anim.transform.colorTransform.color.b 	= renderComponent.animView.anim.transform.colorTransform.color.b;
		LogicRotate.addToActor( ge );
		LogicFadeInAlphaToDestroy logicFadeInAlphaToDestroy = LogicFadeInAlphaToDestroy.addToActor(ge);
		logicFadeInAlphaToDestroy.wait = 10;
	}

	

	void checkToLandOnWater() { 
		// Y grows downward, so the meteor counts as landed once its py is greater than the water
		// height at its x.
		if( fxWater.getHeightAt( px ) < py )	creaeSplashAndDestroy();
	}

	bool isInForeground() { 
		// createInForeground leaves scale at 1 and createInBackground sets 0.5, so this splits the
		// two kinds.
		return scale >= 1f;
	} 

	void creaeSplashAndDestroy() { 
		if( isInForeground() ) { 
			fxWater.fakeWaveMedium( px, 2f );
			toBlue( px );
			// py is raised by 30 only while the two splashes spawn, then restored before the big
			// splash sprite and the explosions read it.
			py -= 30;
			splash( px, py );
			splashBig( px, py );
			py += 30f;
			GameEffectPlayOnce ge = GameEffectPlayOnce.createStaticFx( CameraFlashContainers.instance.fake3dVisual, ModelFlashAnimationEnum.FX_VOLCANO_BIG_SPLASH_BOAT_LAND_BLUE, px, py + 100 );
			// The big splash is spawned 100 below the impact point and sent behind its siblings in
			// the fake 3D layer.
			ge.renderComponent.animView.sendToBack();

			lotsOfExplosion();
			// Only foreground impacts run the callback; background meteors never call it.
			if( callOnImpact != null )			callOnImpact.call ();
		} else 
			GameEffectPlayOnce.createStaticFx( CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_BLUE_ANIM, px, fxWater.getHeightAt( px ) );
		// Both branches end here, so a meteor is destroyed on its first contact with the water.
		destroy();
	}

	void toBlue( float x ) {

		if( !canTransitiontoBlue )		return;
		transitionToBlueAt( x );

		// Spreads the blue change outward in both directions, one slice width per step: steps 1 to
		// 19 are delayed by 10 to 190. The callbacks are hosted on fxWater, so they keep running
		// after the meteor is destroyed.
		for( int i = 1; i < 20; i++ ) { 
			CallbackWaitEffect.addWaitCallbackToActor( fxWater, new Callback<float>( transitionToBlueAt, x - fxWater.distBetweenSlice * i ), 10 * i );
			CallbackWaitEffect.addWaitCallbackToActor( fxWater, new Callback<float>( transitionToBlueAt, x + fxWater.distBetweenSlice * i ), 10 * i );
		}
	}

	void transitionToBlueAt( float x ) { 
		FxWaterSlice slice	= fxWater.getSliceAt( x ) ;
		// Points past either end of the water have no slice and are skipped.
		if( slice == null )
			return;
		
		// A slice already turned blue, by this meteor or another, or by the sweep in
		// FxWaterVolcanExit, is not restarted.
		if( slice.transitionned )
			return;
		
		slice.TransitionTo( ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN_TO_BLUE, ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN_BLUE );
	}

	void lotsOfExplosion() { 
		// Schedules six explosions, two at each delay of 0, 150 and 300.
		for( int i = 0; i < 3; i++ ) { 
			Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallFctToActor( MainGame.dummyActor, explosion, 150 * i, true );
			Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallFctToActor( MainGame.dummyActor, explosion, 150 * i, true );
		}	
	}

	void explosion() { 
		GameEffect ge = GameEffectPlayOnce.createStaticFx( CameraFlashContainers.instance.fake3dVisual, ModelFlashAnimationEnum.FX_RIPPLE_SINGLE_ANIM, px, py );
		// Offsets each ripple by -75 to +25 on x and -30 to +45 on y around the impact point.
		ge.px += MathFlash.random() * 100 - 75;
		ge.py += MathFlash.random() * 75 - 30;
		ge.renderComponent.animView.fps = 30;
		ge.renderComponent.animView.anim.alpha = 0.5f;
		ge.renderComponent.animView.setScale( 0.25f );
		Utils.setColorUnity( ge.renderComponent.animView.anim, 0xff2071 );
	}

	void placeLeft() { 
		px					= CameraFlash.mainCamera.boundsFOV.left;
		py					= CameraFlash.mainCamera.getRandomYInBounds( MathFlash.random() ) - 100;
	}

	void placeUp() { 
		px					= CameraFlash.mainCamera.getRandomXInBounds( MathFlash.random() ) - 400;
		py					= CameraFlash.mainCamera.boundsFOV.top;
	}

	public override void refresh() { 
		base.refresh();

		// Rotation follows the velocity; the 90 offset lines the art up with the direction of
		// travel.
		renderComponent.animView.rotation 		= MyMath.GetRotationFromVelocity( physicComponentTimed.vx, physicComponentTimed.vy ) + 90f;
	}

// *** METHODS | METHODES

	static GameEffect createParticule( float force, float x, float y )
	{
		// The particle waits 30 before fading, then loses 0.01 alpha per step.
		float wait		= 30;
		float colorFade	= 0.01f;
		GameEffect ge 					= GameEffectPlayOnce.createStaticFx( CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_BLUE_ANIM, x + MathFlash.random() * 20 - 10, y + MathFlash.random() * 20 - 10 );
		ge.physicComponent				= PhysicComponent.addToActor( ge );
		ge.renderComponent.animView.gotoAndStop( 1 );
		ge.px 							+= MathFlash.random() * 80 - 40;
		ge.physicComponent.vx 			= force *0.5f;
		// The base vertical speed always points up: for force 4 it is (-4 to -2) × 4 × 0.5, which
		// is -8 to -4, before the jitter below is added.
		ge.physicComponent.vy 			= (MathFlash.random() * -2 - 2) * MathFlash.abs( force ) *0.5f;
		// Adds random jitter of up to half the force either way to both axes.
		ge.physicComponent.vx 			+= MathFlash.random() * force - force * 0.5f;
		ge.physicComponent.vy 			+= MathFlash.random() * force - force * 0.5f;
		ge.physicComponent.gravY		= 0.25f;
		// Starts at 75% to 100% scale and eases toward 0; the scale effect destroys the particle
		// when it ends.
		float originScale 				= MathFlash.random() * 0.25f + 0.75f;
		EffectScaleBackTo1 effectScale	= EffectScaleBackTo1.addToActor( ge, originScale, originScale );
		effectScale.ease 				= 0.05f;
		effectScale.scaleGotoX 			= 0;
		effectScale.scaleGotoY 			= 0;
		effectScale.destroyActorOnEnd 	= true;
		LogicFadeInAlphaToDestroy logicDestroy 	= LogicFadeInAlphaToDestroy.addToActor( ge );
		logicDestroy.wait 				= wait;
		logicDestroy.alphaFadeSpeed 	= colorFade;
		return ge;
	}

	/// <summary>
	/// Same as createParticule, but with twice the upward launch range (-16 to -8 for force 4) and
	/// no alpha fade, so only the shrink to 0 removes it.
	/// </summary>
	static GameEffect createParticuleBig( float force, float x, float y )
	{
		GameEffect ge 					= GameEffectPlayOnce.createStaticFx( CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_BLUE_ANIM, x + MathFlash.random() * 20 - 10, y + MathFlash.random() * 20 - 10 );
		ge.physicComponent				= PhysicComponent.addToActor( ge );
		ge.renderComponent.animView.gotoAndStop( 1 );
		ge.px 							+= MathFlash.random() * 80 - 40;
		ge.physicComponent.vx 			= force *0.5f;
		ge.physicComponent.vy 			= (MathFlash.random() * -4 - 4) * MathFlash.abs( force ) *0.5f;
		ge.physicComponent.vx 			+= MathFlash.random() * force - force * 0.5f;
		ge.physicComponent.vy 			+= MathFlash.random() * force - force * 0.5f;
		ge.physicComponent.gravY		= 0.25f;
		float originScale 				= MathFlash.random() * 0.25f + 0.75f;
		EffectScaleBackTo1 effectScale	= EffectScaleBackTo1.addToActor( ge, originScale, originScale );
		effectScale.ease 				= 0.05f;
		effectScale.scaleGotoX 			= 0;
		effectScale.scaleGotoY 			= 0;
		effectScale.destroyActorOnEnd 	= true;
		return ge;
	}

	
	static GameEffect createParticuleSplash( float force, float x, float y )
	{
		GameEffect ge 					= createParticule( force, x, y );
		// Splash particles fall with doubled gravity, 0.5, and start 30 lower.
		ge.physicComponent.gravY		*= 2;
		ge.py							+= 30;
		return ge;
	}

	static GameEffect createParticuleSplashBig( float force, float x, float y )
	{
		GameEffect ge 					= createParticuleBig( force, x, y );
		return ge;
	}


	static public void splash( float x, float y )
	{
		float part	= 0;
		// Ten mirrored pairs: each pair shares a force of 3 to 6, one pushed right and one left,
		// for 20 particles in all.
		for( int i = 0; i < 10; i++)
		{
			part = MathFlash.random() * 3 + 3;
			createParticuleSplash(part, x, y);
			createParticuleSplash(-part, x, y);				
		}
	}
	static public void splashBig( float x, float y )
	{
		float part	= 0;
		for( int i = 0; i < 10; i++)
		{
			part = MathFlash.random() * 3 + 3;
			createParticuleSplashBig(part, x, y);
			createParticuleSplashBig(-part, x, y);				
		}
	}

// *** HANDLERS | MANIPULATEURS

	static public FxVolcanoBlueMeteor createInBackground( FxWaterMap pWater, float pAngle ) { 
		// Background meteor: speed 10, half scale (so it counts as not in the foreground), moved
		// to the map back layer, darkened and half transparent.
		FxVolcanoBlueMeteor ret = new FxVolcanoBlueMeteor( pWater, pAngle, 10 );
		ret.setScale( 0.5f );
		ret.renderComponent.animView.addChildOnNewParent( CameraFlashContainers.instance.mapBackVisual );

		Utils.setColorUnity( ret.renderComponent.animView.anim, 0, 0, 0, 0.75f );
		ret.renderComponent.animView.anim.alpha = 0.5f;

		return ret;
	}

	static public FxVolcanoBlueMeteor createInForeground( FxWaterMap pWater, float pAngle ) { 
		// Foreground meteor: speed 35 at the default scale of 1.
		FxVolcanoBlueMeteor ret = new FxVolcanoBlueMeteor( pWater, pAngle, 35 );
		return ret;
	}
// *** GETTERS SETTERS | ACCESSEURS MUTATEURS

// *** ENCAPSULATED CLASS | CLASSE ENCAPSULEE





	
}//End of class
