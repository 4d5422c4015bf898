/// <summary>
/// Plays two looping rain sounds on the actor and crossfades between them, the inside sound rising
/// as the hero moves from the first mountain node toward the last. Rain starts only through
/// startRain, which also fades both volumes in through the tween. fadeOut fades both sounds out and
/// destroys them.
/// </summary>
public class LogicMapVolcan_Entry_RainFade : ActorComponent {

	LogicMapVolcan_Entry	logicMapVolcan;
	JukeboxSfxComponent		sfxRainOutside;
	JukeboxSfxComponent		sfxRainInside;
	TweenNumberComponent	tween;

// *** ACCESSOR | ACCESSEUR | SETTER & GETTER
// *** CONSTRUCTORS | CONSTRUCTEURS

	public LogicMapVolcan_Entry_RainFade( LogicMapVolcan_Entry logicMapVolcan_Entry ) {
		logicMapVolcan = logicMapVolcan_Entry;

		// enabled starts false and also marks whether startRain has run yet.
		enabled = false;
		tween = new TweenNumberComponent();
		tween.gotoValue = 0;
		tween.value = 0;
		// The value starts at 0 and is eased toward gotoValue at 0.005, so the rain fades in
		// slowly once startRain sets the target to 1.
		tween.ease = 0.005f;
	}

// *** MAIN & COROUTINES | PRINCIPALE & ROUTINES
// *** PROPERTIES | PROPRIETES

// *** MODIFIERS | MODIFICATEURS

	public override void start() {
		base.start();
		// The tween is attached to the actor only when this component starts, so its value
		// advances each frame from then on.
		actor.addComponent( tween );
	}

	public override void update() { 
		base.update();
		checkToFadeVolume();
	}

	public void startRain() {
		// Repeated calls do not start a second pair of loops.
		if( enabled )			return;
		enabled = true;
		sfxRainOutside	= JukeBox.playSoundLoop( ModelSoundEnum.SFX_HEX_ISLAND_RAIN_OUTSIDE_LOOP, actor, true );
		sfxRainInside	= JukeBox.playSoundLoop( ModelSoundEnum.SFX_HEX_ISLAND_RAIN_INSIDE_LOOP	, actor, true );
		tween.gotoValue = 1;
	}

	public void fadeOut() {
		enabled = false;
		sfxRainOutside.fadeToDestroy( 120 );
		sfxRainInside .fadeToDestroy( 120 );
	}

// *** METHODS | METHODES

	void checkToFadeVolume() {
		if( !isRaining() ) return;
		sfxRainOutside.sfxView.volume = (1 - getPrct() ) * tween.value;
		// Both volumes are scaled by the tween's fade-in value and add up to that value.
		sfxRainInside .sfxView.volume =      getPrct() * tween.value ;
	}

	float getPrct() {
		float px        = logicMapVolcan.actorMapLogic.heroCursor.px;
		float boundLeft = logicMapVolcan.nodeMountain.getFirst().x;
		float boundRight= logicMapVolcan.nodeMountain.getLast().x;
		float totalDist	= boundLeft - boundRight;
		float currDist	= boundLeft - px;
		// Progress is the hero's distance from the first node over the span to the last node. For
		// first x 100, last x 500 and hero x 300: -200 / -400 = 0.5.
		float prct		= currDist / totalDist;
		// Clamped to 0..1, then mapped to 0.25..1. For 0.5 that gives 0.625, so the inside volume
		// is 0.625 and the outside is 0.375. At the first node the inside volume is 0.25.
		return Utils.minMax( prct, 0, 1 ) * 0.75f + 0.25f;
	}

	bool isRaining() {
		if( sfxRainOutside == null )	return false;
		if( sfxRainInside  == null )	return false;
		return true;
	}

// *** HANDLERS | MANIPULATEURS

// *** GETTERS SETTERS | ACCESSEURS MUTATEURS

// *** ENCAPSULATED CLASS | CLASSE ENCAPSULEE
}//End of class
