/*
 * Puts one LogicAlphaOnOff on each given display object and applies on/off, enable and reveal
 * commands to all of them together. The constructor only builds the children. start attaches them
 * to the owning actor, so the group has to be added to an actor before its children take part.
 * randomlyPutOnWithDelay shuffles the children, turns them all off, then switches each one back on
 * after its own delay. destroy pops and removes every child.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.src.com.jsb.effect;

public class LogicAlphaOnOffGroup : ActorComponent
{
    public VectorFlash<LogicAlphaOnOff> logics = new VectorFlash<LogicAlphaOnOff>();
    public LogicAlphaOnOffGroup(VectorFlash<DisplayObject> pVisuals)
    {
        for (int i = 0; i < pVisuals.length; i++)
        {
            var vi = pVisuals[i];
            var l = new LogicAlphaOnOff(vi);
            logics.push(l);
        }
    }

    public override void destroy()
    {
        base.destroy();
        // Popping empties the list, so calling destroy again removes nothing more.
        while (logics.Length>0)
        {
            logics.pop().destroyAndRemoveFromActor();
        }
    }

    public override void start()
    {
        base.start();
        for (int i = 0; i < logics.length; i++)
        {
            LogicAlphaOnOff l = logics[i];
            actor.addComponent(l);
        }
    }

    public void randomlyPutOnWithDelay(int delay)
    {
        // Shuffles so that the staggered order below differs between calls.
        MyMath.shuffle(logics, s => Utils.pickIntBetween(MathFlash.random(), 0, s));
        setAllOn(false);
        // The off state set just above is applied at once through quickGoto, before any child is
        // scheduled to switch on.
        quickGotoAll();
        for (int i = 0; i < logics.length; i++)
        {
            // The i-th child in shuffled order switches on after i*delay. With delay 25 that is 0,
            // 25, 50 and so on, so the first one fires right away. Each visual also gets a random
            // rotation.
            CallbackTimerEffect.addWaitCallFctToActor(actor, logics[i].setOn, i*delay, true);
            logics[i].visual.rotation = MathFlash.random() * 360;
        }
    }

    public void setAllOn(bool b)
    {
        for (int i = 0; i < logics.length; i++)
        {
            LogicAlphaOnOff l = logics[i];
            l.isOn = b;
        }
    }

    public void setAllEnabled(bool b)
    {
        for (int i = 0; i < logics.length; i++)
        {
            LogicAlphaOnOff l = logics[i];
            l.enabled = b;
        }
    }

    public void quickGotoAll()
    {
        for (int i = 0; i < logics.length; i++)
        {
            LogicAlphaOnOff l = logics[i];
            l.quickGoto();
        }
    }
}
