/*
 * Animates one boss arm built from the child clips "part0", "part1", and so on, of the given
 * visual. Each part gets an EffectRotateUI and a LogicGotoFrame on the boss. resetArray fills both
 * lists in step, so index i in parts and partsLogicGotoFrame refers to the same clip. wiggle and
 * spinOnBeat retune the rotation and pulse flashes the parts, while playIntro and animDisappear
 * stagger frame jumps with music-based timers.
 */
using UnityEngine;

public class LogicFinalBoss2Arm : ActorComponent {
    BossFinal2 boss;

    VectorFlash<EffectRotateUI> parts= new VectorFlash<EffectRotateUI>();
    VectorFlash<LogicGotoFrame> partsLogicGotoFrame = new VectorFlash<LogicGotoFrame>();

    public MovieClip visual;
    /// <summary>
    /// Full speed is used when building the parts and in spinOnBeat, and wiggle uses a quarter of
    /// it.
    /// </summary>
    public float speedOfRot = 13;

    public LogicFinalBoss2Arm(BossFinal2 pBoss, MovieClip pVisual) {
        boss = pBoss;
        visual = pVisual;
        resetArray();
    }

    public override void destroy() {
        base.destroy();
        destroyArray();
    }

    public void resetArray() {

        // Old components are destroyed first, so calling this again does not leave stale effects
        // on the boss.
        destroyArray();

        parts = new VectorFlash<EffectRotateUI>();
        partsLogicGotoFrame = new VectorFlash<LogicGotoFrame>();
        MovieClip mc = getPart(0);

        int i = 0;

        float rot = 0;

        // Stops at the first missing partN, so any parts numbered after a gap are ignored.
        while (mc != null) {

            mc.gotoAndStop(1);
            

            // 20 per part plus 20: part 0 gets 20 and part 3 gets 80. spinOnBeat and wiggle later
            // assign this same value to yDistance.
            rot = i * 20 + 20;
            EffectRotateUI effectWiggle = EffectRotateUI.addToActorAdvanced(boss, mc,0,rot, 0,speedOfRot);
            LogicGotoFrame logicGotoFrame = new LogicGotoFrame(1, mc);
            boss.addComponent(logicGotoFrame);

            parts.push(effectWiggle);
            partsLogicGotoFrame.push(logicGotoFrame);
            i++;

            mc = getPart(i);
        }

        // A rebuilt arm always starts in the wiggle setup.
        wiggle();

    }

    public void stopAllFirstFrame() {
        for (int i = 0; i < partsLogicGotoFrame.length; i++) {
            LogicGotoFrame lgf = partsLogicGotoFrame[i];
            lgf.frame = 1;
            lgf.quickGoto();
        }
    }

    public void spinOnBeat() {
        float rot=0;
        for (int i = 0; i < parts.length; i++) {
            rot = i * 20 + 20;
            EffectRotateUI effectWiggle =parts[i];
            // Restarts the Y rotation from 0 at full speed. wiggle instead uses a quarter speed
            // (13 becomes 3.25) and offsets rotY by 30 per part.
            effectWiggle.rotY = 0;
            effectWiggle.yDistance = rot;
            effectWiggle.speedRotY = speedOfRot;
            
        }
    }

    public void wiggle() {
        float rot = 0;
        for (int i = 0; i < parts.length; i++) {
            rot = i * 20 + 20;
            EffectRotateUI effectWiggle = parts[i];
            effectWiggle.yDistance = rot;
            effectWiggle.speedRotY = speedOfRot*0.25f;
            effectWiggle.rotY = 30 * i;
        }
    }

    public void pulse() {
        for (int i = 0; i < parts.length; i++) {
            EffectRotateUI effectWiggle = parts[i];
            // Part i pulses after a music-timed wait of 25 * i.
            TimerBasedOnMusic.addWaitCallbackToActor(this.boss, new Callback<MovieClip>(pulseMc,effectWiggle.visual as MovieClip),25f*i);
        }
    }

    public void pulseMc(MovieClip mc) {
        // Captures the current scale, then scales to 1.25 times that and eases back: 0.8 goes to
        // 1.0 and back to 0.8.
        float baseScaleX = mc.scaleX;
        float baseScaleY = mc.scaleY;

        EffectFadeOut effectFade = EffectFadeOut.addToActorWithSpecificMc(boss, mc, 5, 0xFFFFFF);
        effectFade.prct = 0.5f;
        EffectShakeUI.addToActor(boss, mc, 20, 20);
        EffectScaleBackTo1 scaleEffect = EffectScaleBackTo1.addToActorWithSpecificMc(boss, mc, baseScaleX * 1.25f, baseScaleY * 1.25f);
        scaleEffect.scaleGotoX = baseScaleX;
        scaleEffect.scaleGotoY = baseScaleY;
    }


    void destroyArray() {
        // Pops until empty, so both lists end up empty and every popped component is removed from
        // its actor.
        while (parts.Length > 0) {
            EffectRotateUI wiggle = parts.pop();
            wiggle.destroyAndRemoveFromActor();
        }
        while (partsLogicGotoFrame.Length > 0) {
            ActorComponent wiggle = partsLogicGotoFrame.pop();
            wiggle.destroyAndRemoveFromActor();
        }
    }

    public MovieClip getPart(int i) {
        return visual.getChildByName("part" + i) as MovieClip;
    }


    public void playIntro() {
        for (int i = 0; i < partsLogicGotoFrame.length; i++) {
            LogicGotoFrame logicGotoFrame = partsLogicGotoFrame[i];
            TimerBasedOnMusic.addWaitCallbackToActor(boss, new Callback<LogicGotoFrame>(startIntroOfPart, logicGotoFrame), 25 * i);
        }
    }

    void startIntroOfPart(LogicGotoFrame l) {
        l.frame = 137;
    }

    public void animDisappear() {
        int offset = 0;
        // Runs in reverse: the last part disappears first with no wait, and each earlier part
        // follows 50 later.
        for (int i = partsLogicGotoFrame.length-1; i >= 0; i--) {
            LogicGotoFrame logicGotoFrame = partsLogicGotoFrame[i];
            TimerBasedOnMusic.addWaitCallbackToActor(boss, new Callback<LogicGotoFrame>(animDisappearForPart, logicGotoFrame), 50*offset++);
        }
    }

    public void animDisappearForPart(LogicGotoFrame l) {
        // Sends the part to its clip's last frame.
        l.frame = l.visualMc.totalFrames;
    }
}
