/*
 * Shows a pair of spectrum bars on either side of one boss visual and makes that visual wiggle.
 * The left bar is reversed and rotated 180 degrees to mirror the right one. addToActor sets the
 * visual, offset and index before adding the component, so start can use them to build the wiggle.
 * The wiggle's effect is disabled and run by hand from update. Its distance ramps up to 80 and the
 * bars are moved to the visual each update.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;

public class LogicBoss2Atk4SpectrumBase : ActorComponent
{
    public DisplayObject visual;
    /// <summary>
    /// Horizontal distance from the visual to each bar. It is separate from the bars' own
    /// widthOffset set in setWidthOfSpectrums.
    /// </summary>
    public float widthOffset;    
    public EffectRotateUI effectRotate;
    private FxSpectrumBar fxLeft;
    private FxSpectrumBar fxRight;
    private int baseIndex;
    private float effectRotatePrct;


    public LogicBoss2Atk4SpectrumBase()
    {
        fxLeft = new FxSpectrumBar();
        fxRight = new FxSpectrumBar();
        fxLeft.reversed = true;
        fxLeft.rotation = 180;
        fxLeft.basedOnTimeline = false;
        fxRight.basedOnTimeline = false;
    }

    public override void destroy()
    {
        base.destroy();
        // effectRotate exists only after start, so the bars are destroyed only in that case.
        // Nulling it makes a second destroy do nothing.
        if (effectRotate!=null)
        {
            effectRotate.destroyAndRemoveFromActor();
            effectRotate = null;
            fxLeft.destroy();
            fxRight.destroy();
        }
    }

    public void setWidthOfSpectrums(float w, float wRandom)
    {
        fxLeft.widthOffset = w;
        fxRight.widthOffset = w;
        fxLeft.widthRandom = wRandom;
        fxRight.widthRandom = wRandom;
    }

    public void blinkBoth()
    {
        fxLeft.animBoss2Start();
        fxRight.animBoss2Start();
    }

    public void pulseSpectrum()
    {
        fxLeft.pulse(800);
        fxRight.pulse(800);
        // A white fade on the visual is started at 0.25 of its progress, so it skips part of its
        // run.
        var fade = EffectFadeOut.addToActorWithSpecificMc(actor, visual, 10, 0xffffff);
        fade.prct = 0.25f;
        fade.start();
    }

    public void pulseSpectrumSmall()
    {
        fxLeft.pulse(300);
        fxRight.pulse(300);        
    }


    public void speedUpRotate()
    {
        if (effectRotate == null) { return; }
        // updateRotate rewrites xDistance until its ramp finishes, so this doubling lasts only
        // once the ramp is done.
        effectRotate.xDistance *= 2;        
        effectRotate.speedRotX *= 2;                
    }

    public void stopWiggle()
    {
        if (effectRotate == null) { return; }
        effectRotate.speedEaseOfDestroy = 0.98f;
        effectRotate.slowDownToDestroy();
    }

    public override void start()
    {        
        base.start();
        startWiggle();
    }

    public void fadeOut()
    {
        fxLeft.fadeOut(0.01f);
        fxRight.fadeOut(0.01f);
    }

    private void startWiggle()
    {               
        // The third numeric argument scales with the offset: 169 gives 1.69, 252 gives 2.52, 337
        // gives 3.37.
        effectRotate = EffectRotateUI.addToActorAdvanced(actor, visual, 0, 0, widthOffset * 0.01f, 0);
        effectRotate.rotX = 90;
        // The effect is disabled, and update calls effectRotate.update itself once per update.
        effectRotate.enabled = false;
        if (baseIndex == 1)
        {
            // The middle base, base2Mc, turns the other way from the other two.
            effectRotate.speedRotX *= -1;
        }
    }

    public override void update()
    {
        base.update();
        effectRotate.update();
        // The bars sit widthOffset to each side of the visual's world position. With visual.x = 0
        // and 169, they are at px-169 and px+169.
        fxLeft.px = actor.px + visual.x- widthOffset;
        fxLeft.py = actor.py + visual.y;
        fxRight.px = actor.px + visual.x + widthOffset;
        fxRight.py = actor.py + visual.y;
        fxLeft.refresh();
        fxRight.refresh();
        updateRotate();
    }

    private void updateRotate()
    {
        if (effectRotatePrct<1)
        {
            // Adds 0.01 per update, so xDistance grows by 0.8 a step and reaches about 80 after
            // around 100 updates.
            effectRotatePrct += 0.01f;
            effectRotate.xDistance = 80 * effectRotatePrct;
        }
    }

    public static LogicBoss2Atk4SpectrumBase addToActor(Actor actor, DisplayObject visual, float w, int i)
    {
        LogicBoss2Atk4SpectrumBase l= new LogicBoss2Atk4SpectrumBase();
        l.visual = visual;
        l.widthOffset = w;
        l.baseIndex = i;
        actor.addComponent(l);        
        return l;
    }
}
