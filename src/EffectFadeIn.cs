/*
 * Fades a color tint in on the actor's anim. prct starts at 0 and grows by 1/pFadeOutTime each
 * update, multiplied by game speed unless relativeToGameSpeed is off. The tint is reapplied at
 * that amount, and the component removes itself once prct reaches 1.
 */
using UnityEngine;

public  class EffectFadeIn : ActorComponent 
{
    public float prctDelta = 0.1f;
    public int color = 0xFFFFFF;
    public float prct = 1;

    float _r;
    float _g;
    float _b;
    public bool relativeToGameSpeed = true;

    public EffectFadeIn(int pFadeOutTime) : base()
	{
        prctDelta = 1f / pFadeOutTime;
        prct = 0f;
	}

    public override void start()
    {
        base.start();
        // Splits the 0xRRGGBB color into 0 to 255 channels; for example, 0xFF8000 gives 255, 128
        // and 0.
        this._r = (float)(color >> 16 & 255);
        this._g = (float)(color >> 8 & 255);
        this._b = (float)(color >> 0 & 255);
        Utils.setColorUnity255(actor.renderComponent.animView.anim, _r, _g, _b, prct);
    }

    public void setFadeToBlack()
    {
        this._r = -255f;
        this._g = -255f;
        this._b = -255f;
        Utils.setColorUnity255(this.actor.renderComponent.animView.anim, this._r, this._g, this._b, this.prct);
    }

    public override void update()
    {
        base.update();
        this.prct = this.prct+(this.relativeToGameSpeed?GameSpeed.getSpeed():1) * this.prctDelta;
        Utils.setColorUnity255(this.actor.renderComponent.animView.anim, this._r, this._g, this._b, this.prct);
        if (this.prct >= 1f)
        {
            this.destroyAndRemoveFromActor();
        }
    }

    public static EffectFadeIn addToActor(Actor actor, int fadeOutTime, uint color)
    {
        // A non-positive time only logs an error; the effect is still created.
        if (fadeOutTime <= 0)
        {
            Debug.LogError("FadeoutTime Cannot be negative");
        }
        var effectFadeIn = new EffectFadeIn(fadeOutTime);
        effectFadeIn.color = (int)color;
        actor.addComponent(effectFadeIn);
        return effectFadeIn;
    }
}
