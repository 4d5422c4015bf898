/*
 * Fades a given display object in by raising its alpha from 0 to 1, adding 1/pFadeOutTime each
 * update (multiplied by game speed unless relativeToGameSpeed is off), then removes itself.
 */
using UnityEngine;

public  class EffectFadeInMovieclip : ActorComponent 
{
    public float prctDelta = 0.1f;
    public int color = 0xFFFFFF;
    public float prct = 1;

    public DisplayObject anim;

    float _r;
    float _g;
    float _b;
    public bool relativeToGameSpeed = true;

    public EffectFadeInMovieclip(float pFadeOutTime, DisplayObject pAnim) : base()
	{
	    this.anim = pAnim;
        // For example, 30 gives a step of 1/30, so the fade takes about 30 updates at speed 1.
        prctDelta = 1f / pFadeOutTime;
        prct = 0f;
	}

    public override void start()
    {
        base.start();
        // Hides the object from the start, before the first update begins raising alpha.
        this.anim.alpha = 0;
    }

    public override void update()
    {
        base.update();
        this.prct = this.prct+(this.relativeToGameSpeed?GameSpeed.getSpeed():1) * this.prctDelta;
        this.anim.alpha = this.prct;
        if (this.prct >= 1f)
        {
            this.destroyAndRemoveFromActor();
        }
    }

    public static EffectFadeInMovieclip addToActor(Actor actor, float fadeOutTime, uint color, DisplayObject anim)
    {
        if (fadeOutTime <= 0)
        {
            Debug.LogError("FadeoutTime Cannot be negative");
        }
        var effectFadeIn = new EffectFadeInMovieclip(fadeOutTime, anim);
        effectFadeIn.color = (int)color;
        actor.addComponent(effectFadeIn);
        return effectFadeIn;
    }
}
