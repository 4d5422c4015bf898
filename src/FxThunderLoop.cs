/*
 * Plays a looping thunder animation placed just above the main camera's position, in the fore FX
 * layer, with lightning sounds tied to animation frames. The constructor adds the effect to the
 * scene's fx manager, attaches the render component, registers the frame sounds, and hooks an end
 * callback that registers them again each time the animation ends. Two factories choose the
 * volcano or tower animation; the tower one is drawn at double scale.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

class FxThunderLoop : Actor {
// *** ACCESSOR | ACCESSEUR | SETTER & GETTER
// *** CONSTRUCTORS | CONSTRUCTEURS

	public FxThunderLoop( ModelFlashAnimation modelAnim )
	{
		MainGame.instance.gameSceneManager.gameScene.fxManager.add( this );
		renderComponent		= RenderComponent.addToActor( this, CameraFlashContainers.instance.fore2FxVisual, modelAnim );
		px = CameraFlash.mainCamera.px;
		// The position is read from the camera once, here, and placed 134 units above its y.
		py = CameraFlash.mainCamera.py - 134;
		registerSounds();
		renderComponent.animView.addEndCallback( new Callback( onAnim ) );
		refresh();
	}

// *** MAIN & COROUTINES | PRINCIPALE & ROUTINES
// *** PROPERTIES | PROPRIETES
// *** MODIFIERS | MODIFICATEURS

	void onAnim() { registerSounds(); }

	/// <summary>
	/// Each number is an animation frame at which the lightning sound is registered, giving five
	/// strikes per pass through the animation.
	/// </summary>
	void registerSounds() { 
		renderComponent.animView.registerSound( 10, 	ModelSoundEnum.SFX_HEX_GENERIC_LIGHTNING );
		renderComponent.animView.registerSound( 123, 	ModelSoundEnum.SFX_HEX_GENERIC_LIGHTNING );
		renderComponent.animView.registerSound( 299, 	ModelSoundEnum.SFX_HEX_GENERIC_LIGHTNING );
		renderComponent.animView.registerSound( 438, 	ModelSoundEnum.SFX_HEX_GENERIC_LIGHTNING );
		renderComponent.animView.registerSound( 553, 	ModelSoundEnum.SFX_HEX_GENERIC_LIGHTNING );
	}

// *** METHODS | METHODES


	static internal FxThunderLoop createForVolcano() {
		return new FxThunderLoop( ModelFlashAnimationEnum.FX_VOLCANO_THUNDER_LOOP );
	}

	static internal FxThunderLoop createForTower() {
		FxThunderLoop ret	= new FxThunderLoop( ModelFlashAnimationEnum.FX_TOWER_THUNDER_LOOP );
		// Scale is applied after construction, so the tower loop keeps the volcano loop's position
		// and sounds but is drawn twice as large.
		ret.renderComponent.animView.setScale( 2 );
		return ret;
	}
// *** HANDLERS | MANIPULATEURS
// *** GETTERS SETTERS | ACCESSEURS MUTATEURS
// *** ENCAPSULATED CLASS | CLASSE ENCAPSULEE
}//End of class
