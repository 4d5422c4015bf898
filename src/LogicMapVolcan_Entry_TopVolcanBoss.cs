/*
 * Runs the volcano boss cutscene on the map. startEarthQuakeSound has to be called before the
 * rest, because later steps use the earthquake loop and the constant shake it creates.
 * StartAnimation hands the camera to a marker clip inside the boss animation and plays it to its
 * last frame. playDunk then starts the dunk animation, with callbacks at set frames for sound,
 * shake, rain and a promo check. EndBoss pitches the boat, and throwPlayer arcs the hero onto the
 * first mountain node and gives the camera back to the hero.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapVolcan_Entry_TopVolcanBoss : ActorComponent {
	LogicGotoFrame	logicFrame;
	LogicGotoFrame	logicFrameAnimDunk;
	LogicMapVolcan_Entry logicMapVolcan_Entry;
	LogicCamFollowMovieClip logicCam;
	LogicRotate			logicRotate;
	EffectShakeConstant effcetShakeConstant;

	JukeboxSfxComponent	sfxEarthquakeLoop;


	/// <summary>
	/// Looked up by name on every access, so it follows whichever clip is current.
	/// </summary>
	MovieClip camFollowMc   { get { return (logicFrame.visualMc 		as DisplayObjectContainer).getChildByName( "camFollowMc" ) as MovieClip; 		}}
	MovieClip camFollowMcAnimDunk   { get { return (logicMapVolcan_Entry.anim_bossDunk 		as DisplayObjectContainer).getChildByName( "camFollowMc" ) as MovieClip; 		}}


// *** ACCESSOR | ACCESSEUR | SETTER & GETTER
// *** CONSTRUCTORS | CONSTRUCTEURS

	public LogicMapVolcan_Entry_TopVolcanBoss( LogicMapVolcan_Entry i_LogicMapVolcan_Entry, MovieClip i_Anim) {
		logicMapVolcan_Entry								= i_LogicMapVolcan_Entry;

		// Both animations start held at frame 1 until a target frame is set.
		logicFrame 						= new LogicGotoFrame(1, i_Anim );
		logicMapVolcan_Entry.actor.addComponent( logicFrame );

		logicFrameAnimDunk 				= new LogicGotoFrame( 1, logicMapVolcan_Entry.anim_bossDunk );
		logicMapVolcan_Entry.actor.addComponent( logicFrameAnimDunk );
		// The dunk clip hides itself on its last frame.
		logicFrameAnimDunk.invisibleOnLastFrame = true;

		logicCam = logicMapVolcan_Entry.actor.addComponent(new LogicCamFollowMovieClip( camFollowMc )) as LogicCamFollowMovieClip;
		// The follow camera is added but kept off until StartAnimation.
		logicCam.enabled = false;
	}

// *** MAIN & COROUTINES | PRINCIPALE & ROUTINES
// *** PROPERTIES | PROPRIETES

// *** MODIFIERS | MODIFICATEURS

	public void startEarthQuakeSound()
	{
		sfxEarthquakeLoop 	= JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_EARTHQUAKE_LOOP, actor, true	);
		// The constant shake is kept in a field so later callbacks can change its force: 15 at the
		// dunk, 5 at calm-down and end, 0 at the throw.
		effcetShakeConstant	= EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 10, 0 );
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50 );
	}

	public void StartAnimation()
	{
		logicCam.enabled							= true;
		logicCam.visual								= camFollowMc;
		logicMapVolcan_Entry.actorMapLogic.cameraLogic.follow.offsetY		= 0;

		// The map camera, its follow and the static camera are all turned off so only the
		// marker-following camera moves the view.
		logicMapVolcan_Entry.actorMapLogic.cameraLogic.enabled			= false;
		logicMapVolcan_Entry.actorMapLogic.cameraLogic.follow.enabled	= false;
		logicMapVolcan_Entry.logicCamStatic.enabled						= false;

		// Plays the boss clip forward to its last frame; reaching it calls playDunk.
		logicFrame.frame							= logicFrame.visualMc.totalFrames;
		logicFrame.callbackOnReach					= new Callback( playDunk );
	}

	void playDunk() {
		logicFrameAnimDunk.setFrameToLast();
		logicCam.visual 				= camFollowMcAnimDunk;
		sfxEarthquakeLoop.fadeToDestroy( 120 );

		logicFrameAnimDunk.callbackOnReach = new Callback( EndBoss );
		// Frame triggers on the dunk clip: 185 plays the dunk sound, 225 shakes harder and starts
		// the rain logic, 226 runs the promo check, and 450 calms the shake and starts the rain
		// sound.
		LogicCallbackOnFrame.addCallbackOnFrame( logicMapVolcan_Entry.actor, new Callback( playDunkSound), 	185, logicFrameAnimDunk.visualMc );
		LogicCallbackOnFrame.addCallbackOnFrame( logicMapVolcan_Entry.actor, new Callback( onDunk), 		225, logicFrameAnimDunk.visualMc );
		LogicCallbackOnFrame.addCallbackOnFrame( logicMapVolcan_Entry.actor, new Callback( onCalmDown), 	450, logicFrameAnimDunk.visualMc );

		LogicCallbackOnFrame.addCallbackOnFrame( logicMapVolcan_Entry.actor, new Callback( checkIfPromoBuild), 	226, logicFrameAnimDunk.visualMc );

		logicMapVolcan_Entry.logicMusicAmbiance.startIntense();
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50 );
		logicMapVolcan_Entry.logicCamBreath.setForIntenseMoment();
		JukeBox.playSound( ModelSoundEnum.SFX_HEX_ISLAND_VOLCAN_CUTSCENE);
	}
	void playDunkSound() { 
		JukeBox.playSound( ModelSoundEnum.SFX_HEX_ISLAND_ENTRY_DUNK);
	}
	void onCalmDown() { 
		effcetShakeConstant.shakeForceX				= 5f;
		effcetShakeConstant.shakeForceY				= 5f;
		logicMapVolcan_Entry.logicRainFade.startRain();
	}

	void checkIfPromoBuild() {
		if( !isPromoBuild() )	return;
		// In promo story mode, 2500 after the dunk the screen flashes and the music fades, then
		// switchToPromoBoss leaves the map.
		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor( logicMapVolcan_Entry.actor, new Callback( OnPromoTimer ), 2500, false );
	}

	void OnPromoTimer() {
		EffectFlashColorFadeIn create = EffectFlashColorFadeIn.create( 0xff2071, 60, new Callback( switchToPromoBoss ) );
		logicMapVolcan_Entry.logicMusicAmbiance.logicMusicIntense.fadeTo( 0, 100 );
	}

	bool isPromoBuild() { return VersionInfo.isPromoVersionType() && MetaGameProgress.instance.modelTypeOfGame.isStoryMode();	}

	void onDunk() { 
		effcetShakeConstant.shakeForceX				= 15f;
		effcetShakeConstant.shakeForceY				= 15f;

		logicMapVolcan_Entry.logicRain.enabled		= true;		
	}

	void followHero() {
		logicMapVolcan_Entry.actorMapLogic.cameraLogic.enabled			= true;
		logicMapVolcan_Entry.actorMapLogic.cameraLogic.follow.enabled	= true;
		logicMapVolcan_Entry.actorMapLogic.cameraLogic.follow.actorToFollow	= logicMapVolcan_Entry.actorMapLogic.heroCursor;
		logicMapVolcan_Entry.actorMapLogic.cameraLogic.follow.offsetY	= 0f;
		// A very large maxY leaves the follow effectively unbounded vertically.
		logicMapVolcan_Entry.actorMapLogic.cameraLogic.follow.maxY		= 99999f;
		logicMapVolcan_Entry.actorMapLogic.cameraLogic.zoomAt(1.1f);
		// A low ease makes the zoom to 1.1 very slow.
		logicMapVolcan_Entry.actorMapLogic.cameraLogic.zoomEase.ease	= 0.001f;
		logicCam.enabled 											= false;
	}

	void EndBoss()
	{
		effcetShakeConstant.shakeForceX				= 5f;
		effcetShakeConstant.shakeForceY				= 5f;

		// Map control stays off while the boat pitches; AfterPitchPlayer turns it back on when the
		// pitch animation ends.
		logicMapVolcan_Entry.actorMapLogic.controlFromMap.enabled	= false;
		logicMapVolcan_Entry.boat.boatRenderer.animView.setAnim( ModelFlashAnimationEnum.FX_BOAT_PITCH_PLAYER );
		logicMapVolcan_Entry.boat.boatRenderer.animView.addEndCallback( new Callback( AfterPitchPlayer ) );
		// Frame 359 of the pitch animation is when the hero is thrown.
		logicMapVolcan_Entry.boat.boatRenderer.animView.addCallbackOnFrameSameFrameOrGreater( new Callback( throwPlayer ), 359 );

		logicMapVolcan_Entry.boat.boatRotation.enabled				= false;
		// Boat rotation logic is stopped and reset to 0 so the pitch animation plays upright.
		logicMapVolcan_Entry.boat.boatRenderer.animView.rotation		= 0;
	}

	void throwPlayer() { 
		effcetShakeConstant.shakeForceX				= 0f;
		effcetShakeConstant.shakeForceY				= 0f;
		logicMapVolcan_Entry.logicMusicAmbiance.logicMusicIntense.fadeTo( 0, 180 );
		logicMapVolcan_Entry.logicNavigateInMap.enabled	= false;
		logicMapVolcan_Entry.actorMapLogic.heroCursor.heroRenderer.Show( true );

		// The hero starts at a point offset from the boat, 31 left and 120 up, and arcs to the
		// first mountain node.
		float px 	= logicMapVolcan_Entry.boat.px - 45 + 14;
		float py 	= logicMapVolcan_Entry.boat.py - 120;
		float pxTo	= logicMapVolcan_Entry.nodeMountain.getFirst().x;
		float pyTo	= logicMapVolcan_Entry.nodeMountain.getFirst().y;

		logicMapVolcan_Entry.actorMapLogic.heroCursor.px = px;
		logicMapVolcan_Entry.actorMapLogic.heroCursor.py = py;
		logicMapVolcan_Entry.actorMapLogic.heroCursor.refresh();

		LogicArcMove logicArc 			= LogicArcMove.create( px, py, pxTo, pyTo );
		logicArc.callbackOnEnd 			= new Callback( onEndArc );
		logicMapVolcan_Entry.actorMapLogic.heroCursor.addComponent( logicArc );
		followHero();
	}

	void onEndArc() {
		// When the arc ends, the hero is snapped onto the node so map navigation treats it as
		// standing there.
		logicMapVolcan_Entry.logicNavigateInMap.quickPlaceHeroOnNode( logicMapVolcan_Entry.nodeMountain.getFirst()  );
		logicMapVolcan_Entry.actorMapLogic.heroCursor.refresh();
	}

	void switchToPromoBoss() {
		EffectFlashColor.create( 0xff2071, 60 );

		// The map UI is destroyed before the level starts from the song.
		UI_Map ui	= UIBase.manager.getFirst( typeof(UI_Map) ) as UI_Map;
		ui.destroy();

		NormalLevelScene.startFromModelSong( ModelSoundTrackEnum.LONG_LIVE_THE_NEW_FRESH );
	}

	void AfterPitchPlayer()
	{
		logicMapVolcan_Entry.logicNavigateInMap.enabled	= true;
		logicMapVolcan_Entry.actorMapLogic.controlFromMap.enabled	= true;
		logicMapVolcan_Entry.boat.boatRenderer.animView.setAnim( ModelFlashAnimationEnum.FX_BOAT_IDLE_ANIM );
	}


// *** METHODS | METHODES
// *** HANDLERS | MANIPULATEURS
// *** GETTERS SETTERS | ACCESSEURS MUTATEURS
// *** ENCAPSULATED CLASS | CLASSE ENCAPSULEE
}//End of class
