/*
 * Adds to the base water map a left-to-right sweep that turns slices blue. While activated, each
 * checkSlices call turns blue every slice at or left of xTransition and returns the slices to its
 * right to the volcano look, unless they have already changed. Finished ends the sweep and sets
 * every slice to the final blue state.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxWaterVolcanExit : FxWaterMap {
	public bool 			activated;
	public float 			xTransition;
	internal MovieClip 		waterTransitionMc;


// *** ACCESSOR | ACCESSEUR | SETTER & GETTER
// *** CONSTRUCTORS | CONSTRUCTEURS

	public FxWaterVolcanExit( DisplayObjectContainer container, bool i_SendBackOfContainer = true, float waveHeight = 100, float waterHeight = 50 ) : base( container, i_SendBackOfContainer, waveHeight, waterHeight ) {
		activated	= false;
	}

// *** MAIN & COROUTINES | PRINCIPALE & ROUTINES
// *** PROPERTIES | PROPRIETES
// *** MODIFIERS | MODIFICATEURS

	public override void checkSlices() { 
		base.checkSlices();
		// The sweep front is not moved here; xTransition has to be set by the code that activates
		// it.
		if( !activated )	return;
		for( int i = 0; i < waterSlices.length; i++ ) { 
			FxWaterSlice slice		= waterSlices[i];
			bool isTimeToTransition	= xTransition >= slice.px;

			if( isTimeToTransition ) { 
				// Slices that have already changed snap to the final blue loop; the others play
				// the transition animation.
				if( slice.transitionned )
					slice.SetAnimation( ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN_BLUE );
				else
					slice.TransitionTo( ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN_TO_BLUE, ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN_BLUE );
			} else  
			if( !slice.transitionned )
				slice.SetAnimation( ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN );
		}
	}
// *** METHODS | METHODES
// *** HANDLERS | MANIPULATEURS

	public void Finished() { 
		// Clears the flags so slices are no longer treated as part of a change, and sets the blue
		// loop directly on every slice.
		activated	= false;
		for( int i = 0; i < waterSlices.length; i++ ) { 
			FxWaterSlice slice		= waterSlices[i];
			slice.transitionned = false;
			slice.renderComponent.animView.setAnim( ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN_BLUE );
		}
		waterSliceId = ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_VOLCAN_BLUE;
	}
// *** GETTERS SETTERS | ACCESSEURS MUTATEURS
// *** ENCAPSULATED CLASS | CLASSE ENCAPSULEE
}//End of class
