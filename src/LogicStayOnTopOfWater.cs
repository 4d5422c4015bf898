/// <summary>
/// Keeps a visual from sinking below the water surface, pulling it 90% of the way back each frame.
/// </summary>
class LogicStayOnTopOfWater : ActorComponent {
	Point posInWorld 		= new Point();
	MovieClip visual;
	FxWaterMap fxWater;

// *** ACCESSOR | ACCESSEUR | SETTER & GETTER
// *** CONSTRUCTORS | CONSTRUCTEURS

	public LogicStayOnTopOfWater( MovieClip pVisual 	, FxWaterMap pFxWater )
	{
		this.visual = pVisual;
		this.fxWater = pFxWater;
	}

// *** MAIN & COROUTINES | PRINCIPALE & ROUTINES
// *** PROPERTIES | PROPRIETES

// *** MODIFIERS | MODIFICATEURS

	public override void update() {
		base.update();
		calculatePos();
		checkIfLowerThanWater();
		// A constant downward drift each frame, which the water check pushes back up when the
		// visual is under the surface.
		visual.y += 3;
	}


// *** METHODS | METHODES

	void calculatePos() {
		posInWorld.x = 0;
		posInWorld.y = 0;
		// World position is used both to test against the water and to compute the correction below.
		posInWorld = FlashUtils.localToGlobal( visual, posInWorld );
	}
	void checkIfLowerThanWater() {
		
		if( fxWater == null ) return;

		if( isLowerThanWater() ) { 
			float waterAtX = fxWater.getHeightAt( posInWorld.x );
			visual.y += (waterAtX - posInWorld.y) * 0.9f;
		}
	}

	bool isPointLowerThanWater( float x, float y ) {
		
		if( fxWater == null ) return false;

		float waterAtX = fxWater.getHeightAt( x );
		// Screen y grows downward, so greater y means below the surface.
		return y > waterAtX;
	}
	public bool isLowerThanWater() { return isPointLowerThanWater( posInWorld.x, posInWorld.y ); }

// *** HANDLERS | MANIPULATEURS
// *** GETTERS SETTERS | ACCESSEURS MUTATEURS
// *** ENCAPSULATED CLASS | CLASSE ENCAPSULEE
}//End of class
