/*
 * Fades a color tint off a display object. prct starts at 1 and drops by 1/fadeOutTime each
 * update, multiplied by game speed unless relatedToGameSpeed is off. At 0 the component removes
 * itself, and destroy resets the color so nothing stays tinted. The factories target the actor's
 * anim, a chosen object, or a chosen starting prct.
 */
using UnityEngine;

public  class EffectFadeOut : ActorComponent 
{
    public DisplayObject visualToModify;
    public float prctDelta = 0.1f;
    public float fadeOutTime = 60;
    float _fadeOutTimeStart;
    public int color = 0xFFFFFF;
	public float prct = 1;
    float _r;
    float _g;
    float _b;
    public bool relatedToGameSpeed = true;
    float prctMod = 0.1f;

	public EffectFadeOut(int pFadeOutTime) : base() 
	{
        fadeOutTime = _fadeOutTimeStart = pFadeOutTime;
		prct = 1f;

        // The step is fixed here, so changing fadeOutTime later does not change the speed; 60
        // gives 1/60, about 60 updates.
        prctMod = 1f/_fadeOutTimeStart;
    }

    public override void start()
    {
        base.start();
        _r = (float)(color >> 16 & 255);
        _g = (float)(color >> 8 & 255);
        _b = (float)(color >> 0 & 255);
        Utils.setColorUnity255(visualToModify, _r, _g, _b, prct);
    }

	public override void update ()
	{
		base.update();
        prct -= prctMod * (relatedToGameSpeed?GameSpeed.getSpeed():1);
        Utils.setColorUnity255(visualToModify, _r, _g, _b, prct);
        if (prct <= 0)
        {
            destroyAndRemoveFromActor();
        }
	}

    public override void destroy()
    {
        base.destroy();

        Utils.resetColor(visualToModify);
    }

    public static EffectFadeOut addToActor(Actor actor, int fadeOutTime, uint color = 0xFFFFFF)
    {
        return addToActorWithSpecificMc(actor, actor.renderComponent.animView.anim, fadeOutTime, color);
    }

    public static EffectFadeOut addToActorWithPrct(Actor actor, int fadeOutTime, uint color, float prctStart)
    {
        var e = addToActor(actor, fadeOutTime, color);
        e.prct = prctStart;
        // Calls start directly so the tint at prctStart shows at once; starting from 0.5, the fade
        // takes about half the time.
        e.start();
        return e;
    }

    public static EffectFadeOut addToActorWithSpecificMc(Actor actor, DisplayObject displayObject, int fadeOutTime, uint color = 0xFFFFFF)
    {
        if (fadeOutTime <= 0)
        {
            Debug.LogError("FadeoutTime Cannot be negative");
        }
		var e = new EffectFadeOut(fadeOutTime);
        e.color = (int)color;
        e.visualToModify = displayObject;
		actor.addComponent(e);
		return e;
    }
}
