/// <summary>
/// Full-screen color flash. The factories start a FadeGUI fade from a color to the same color,
/// transparent, over fadeOutTime. They also add this component to the dummy actor. It lowers _prct
/// from 1 by 1/fadeOutTime per update, multiplied by game speed when useGameSpeed is set. At 0 it
/// calls callback and, if autoDestroy is set, removes itself.
/// </summary>
public  class EffectFlashColor : ActorComponent 
{
    public float prctDelta = 0.1f;
    public int color = 0xFFFFFF;
    public float _prct = 1;
    public Callback callback;
    public bool useGameSpeed = true;
    public bool autoDestroy = true;

    public EffectFlashColor() : base()
    {
        _prct = 1f;
    }

    public override void update()
    {
        base.update();
        this._prct = this._prct - (useGameSpeed?GameSpeed.getSpeed():1) * this.prctDelta;
        // With autoDestroy off, _prct keeps falling, and callback runs again on every later
        // update.
        if (this._prct <= 0f)
        {
            if (callback != null)
                callback.call();
            if(autoDestroy)
                this.destroyAndRemoveFromActor();
        }
    }

    public float prct
    {
        set
        {
            float prct = value;
            // Counts the whole frames skipped and advances FadeGUI by that many, so the screen
            // fade keeps pace. For example, going from 1 to 0.5 with a step of 0.1 gives 5 frames.
            // A rise in prct gives a negative count and no frames.
            float numberOfFrame = ((_prct) - prct) / prctDelta;
            int numberOfFrameInt = MathFlash.floorInt(numberOfFrame);
            this._prct = prct;
            for (int i = 0; i < numberOfFrameInt; i++)
            {
                FadeGUI.getInstance().updateFrame();
            }
        }
    }

    static bool canDoFlashColor(int time)
    {
        // Flashes always run outside photosensitive mode; inside it, only those longer than 10 do.
        // The tracking component is added either way.
        if (!MetaGameProgress.instance.metaOptions.metaOptionsSettings.photosensitiveMode)
            return true;

        if (time > 10)
            return true;

        return false;
    }

    public static EffectFlashColor create(uint pColor, int fadeOutTime)
    {
        if (canDoFlashColor(fadeOutTime))
        {
            UnityEngine.Color col = new UnityEngine.Color(0f, 0f, 0f, 1f);
            UnityEngine.Color col2 = new UnityEngine.Color(0f, 0f, 0f, 0f);
            // Splits 0xRRGGBB into 0 to 1 channels (0xFF8000 gives 1, about 0.5, and 0), fading
            // from alpha 1 to 0.
            col.r = (col2.r = (float)(pColor >> 16 & 255u) / 255f);
            col.g = (col2.g = (float)(pColor >> 8 & 255u) / 255f);
            col.b = (col2.b = (float)(pColor >> 0 & 255u) / 255f);
            FadeGUI.getInstance().FadeFromTo(fadeOutTime, col, col2, null);
        }


        var effect = new EffectFlashColor();
        effect.prctDelta = 1f / fadeOutTime;
        MainGame.dummyActor.addComponent(effect);
        return effect;
    }

    public static EffectFlashColor create2(uint pColor, int fadeOutTime, float prct)
    {
        if (canDoFlashColor(fadeOutTime))
        {
            UnityEngine.Color col = new UnityEngine.Color(0f, 0f, 0f, 1f);
            UnityEngine.Color col2 = new UnityEngine.Color(0f, 0f, 0f, 0f);
            col.r = (col2.r = (float)(pColor >> 16 & 255u) / 255f);
            col.g = (col2.g = (float)(pColor >> 8 & 255u) / 255f);
            col.b = (col2.b = (float)(pColor >> 0 & 255u) / 255f);
            FadeGUI.getInstance().FadeFromTo(fadeOutTime, col, col2, null);
        }

        var effect = new EffectFlashColor();
        effect.prctDelta = 1f / fadeOutTime;
        // Jumps the new effect to prct before it is added, which also advances FadeGUI.
        effect.prct = prct;
        MainGame.dummyActor.addComponent(effect);
        return effect;
    }

    public static EffectFlashColor create3(float r, float g, float b,  int fadeOutTime)
    {
        if (canDoFlashColor(fadeOutTime))
        {
            // Takes channels already in the 0 to 1 range.
            UnityEngine.Color col = new UnityEngine.Color(r, g, b, 1f);
            UnityEngine.Color col2 = new UnityEngine.Color(r, g, b, 0f);
            FadeGUI.getInstance().FadeFromTo(fadeOutTime, col, col2, null);
        }
        var effect = new EffectFlashColor();
        effect.prctDelta = 1f / fadeOutTime;
        MainGame.dummyActor.addComponent(effect);
        return effect;
    }

    public static EffectFlashColor createWithAlpha(uint pColor, float alpha, int fadeOutTime)
    {
        if (canDoFlashColor(fadeOutTime))
        {
            // Starts at the given alpha instead of full opacity.
            UnityEngine.Color col = new UnityEngine.Color(0f, 0f, 0f, alpha);
            UnityEngine.Color col2 = new UnityEngine.Color(0f, 0f, 0f, 0f);
            col.r = (col2.r = (float)(pColor >> 16 & 255u) / 255f);
            col.g = (col2.g = (float)(pColor >> 8 & 255u) / 255f);
            col.b = (col2.b = (float)(pColor >> 0 & 255u) / 255f);
            FadeGUI.getInstance().FadeFromTo(fadeOutTime, col, col2, null);
        }
        var effect = new EffectFlashColor();
        effect.prctDelta = 1f / fadeOutTime;
        MainGame.dummyActor.addComponent(effect);
        return effect;
    }
}
