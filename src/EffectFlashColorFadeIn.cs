/// <summary>
/// Full-screen fade into a color. create has FadeGUI go from the 0xRRGGBB color, transparent, to
/// opaque over fadeOutTime, with no photosensitive check. It also adds this countdown to the dummy
/// actor, which at 0 calls the optional callback and removes itself.
/// </summary>
public  class EffectFlashColorFadeIn : ActorComponent 
{
    public float fadeOutTime = 60;
	public float fadeOutTimeMax = 60;
	public bool relativeToGameSpeed;
	public int color = 0xFFFFFF;
    public Callback callback;

    public EffectFlashColorFadeIn() : base()
	{
	}
        
    public override void update()
	{
		base.update();
		// relativeToGameSpeed is false unless set, so the countdown drops by exactly 1 per update.
		this.fadeOutTime -= (this.relativeToGameSpeed?GameSpeed.getSpeed ():1);
        if (this.fadeOutTime <= 0f)
        {
            if (callback != null)
                callback.call();
            this.destroyAndRemoveFromActor();
        }
	}

	public static EffectFlashColorFadeIn create(uint pColor, int fadeOutTime, Callback c = null)
	{
        UnityEngine.Color col = new UnityEngine.Color(0f, 0f, 0f, 0f);
        UnityEngine.Color col2 = new UnityEngine.Color(0f, 0f, 0f, 1f);
        col.r = (col2.r = (float)(pColor >> 16 & 255u) / 255f);
        col.g = (col2.g = (float)(pColor >> 8 & 255u) / 255f);
        col.b = (col2.b = (float)(pColor >> 0 & 255u) / 255f);
        FadeGUI.getInstance().FadeFromTo(fadeOutTime, col, col2, null);
        var effect = new EffectFlashColorFadeIn();
		effect.fadeOutTime = fadeOutTime;
        effect.callback = c;
        MainGame.dummyActor.addComponent(effect);
		return effect;
	}
}
