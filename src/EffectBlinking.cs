/// <summary>
/// Makes a display object blink by switching between a color tint and no tint every blinkingDelay
/// while blinkingTime counts down. When blinkingTime runs out, the tint is cleared, callbackOnEnd
/// runs, and the component removes itself. Both counters drop by game speed, or by 1 when
/// useGameSpeed is off.
/// </summary>
public  class EffectBlinking : ActorComponent 
{
    public DisplayObject visualToBlink;
    public float blinkingTime = 60;
    public float blinkingDelay = 2; //2 frames of change
    public uint color = 0xFFFFFF;
    public bool useGameSpeed = true;

    public Callback callbackOnEnd;

    float _blinkingDelayWait;
    bool _colorApplied;

	public EffectBlinking() : base() 
    {
        _colorApplied = false;
        // Read here from the default of 2, so a blinkingDelay set later only takes effect from the
        // next toggle.
        _blinkingDelayWait = blinkingDelay;
	}

    public override void update()
    {
        base.update();
        _blinkingDelayWait -= useGameSpeed ? GameSpeed.getSpeed() : 1;
        if (_blinkingDelayWait <= 0)
        {
            _blinkingDelayWait = blinkingDelay;
            _colorApplied = !_colorApplied;
            if (_colorApplied)
            {
                Utils.setColorUnity(visualToBlink, color);
            }
            else
            {
                Utils.resetColor(visualToBlink);
            }
        }
        blinkingTime -= useGameSpeed ? GameSpeed.getSpeed() : 1;
        // At speed 1 with a delay of 2, a blinkingTime of 60 gives 30 toggles, which is 15 tinted
        // phases.
        if (blinkingTime <= 0)
        {
            Utils.resetColor(visualToBlink);
            if (callbackOnEnd != null)
                callbackOnEnd.call();
            destroyAndRemoveFromActor();
        }
    }

    public override void destroy()
    {
        base.destroy();

        // Clears the tint so that an early removal never leaves the object colored.
        Utils.resetColor(visualToBlink);
    }

    public static EffectBlinking addToActor(Actor actor, int blinkingTime, uint color = 0xFFFFFF)
	{
		var e = new EffectBlinking();
        e.blinkingTime = blinkingTime;
		e.color = color;
		e.visualToBlink = actor.renderComponent.animView.anim;
		actor.addComponent(e);
		return e;
	}

    public static EffectBlinking addToActorWithSpecificMc(Actor actor, DisplayObject displayObject, int blinkingTime, uint color = 0xFFFFFF)
    {
        var e = addToActor(actor, blinkingTime, color);
        e.visualToBlink = displayObject;
        return e;
    }
}
