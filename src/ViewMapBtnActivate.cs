/// <summary>
/// Shows the rectangle hint for keyboard and the circle hint for any other device.
/// </summary>
class ViewMapBtnActivate : ViewBase {
	MovieClip i_ActivateBoatBtn;
	

// *** ACCESSOR | ACCESSEUR | SETTER & GETTER
// *** CONSTRUCTORS | CONSTRUCTEURS

	public ViewMapBtnActivate( Actor pActor, DisplayObject pVisual ) : base( pActor, pVisual ) {
		refresh();
	}

// *** MAIN & COROUTINES | PRINCIPALE & ROUTINES
// *** PROPERTIES | PROPRIETES

	public DisplayObject circleMc	{ get { return visual.getChildByName( "circleMc" ); 	} }
	public DisplayObject rectangleMc	{ get { return visual.getChildByName( "rectangleMc" ); 	} }

// *** MODIFIERS | MODIFICATEURS

	public override void refresh() { 
		base.refresh();
		// Either child may be missing, so each is checked on its own.
		if( visual == null ) return;
		if( rectangleMc != null ) 	rectangleMc		.visible = isControlKeyboard();
		if( circleMc != null ) 		circleMc		.visible = !isControlKeyboard();
	}


// *** METHODS | METHODES

	bool isControlKeyboard() {
		if( InputManager.isControlKeyBoard() )		return true;
		return false;
	}	

// *** HANDLERS | MANIPULATEURS
// *** GETTERS SETTERS | ACCESSEURS MUTATEURS
// *** ENCAPSULATED CLASS | CLASSE ENCAPSULEE
}//End of class
