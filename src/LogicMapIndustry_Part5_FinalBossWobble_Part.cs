/// <summary>
/// One wobbling piece of the final boss clip. Its breathing scale and its rotation effect are
/// offset in phase by index * 40 degrees, and a frame player keeps the piece hidden on its first
/// frame. All three start disabled. animIntro plays the piece in with a scale pop, and quickGotoEnd
/// jumps it straight to its end state.
/// </summary>
public class LogicMapIndustry_Part5_FinalBossWobble_Part : ActorComponent
{
    public MovieClip visual;
    public EffectBreathingInScale breathe;
    public LogicMapIndustry_Part5_FinalBossWobble logicFinalBossWobble;
    public int index;
    public LogicGotoFrame logicGotoFrame;
    public EffectRotateUI rotateUI;

    public LogicMapIndustry_Part5_FinalBossWobble_Part(LogicMapIndustry_Part5_FinalBossWobble logicMapIndustry_Part5_FinalBossWobble, MovieClip movieClip) 
    {
        this.logicFinalBossWobble = logicMapIndustry_Part5_FinalBossWobble;
        visual = movieClip;
        index = this.logicFinalBossWobble.listAll.length;
        // For example, index 10 gives a rot of 400. The breathing phase becomes 490 and wraps to
        // 130, while rotX wraps to 40 and rotY stays at 400. The loops subtract only while a value
        // is above 360, so 360 itself is kept.
        float rot = index * 40;

        this.breathe = new EffectBreathingInScale(visual);
        this.breathe.rot = rot + 90;
        this.breathe.scaleStart = visual.scaleX;
        while (this.breathe.rot > 360) 
        {
            this.breathe.rot -= 360;
        }

        this.breathe.enabled = false;

        this.rotateUI = EffectRotateUI.addToActorAdvanced(this.logicFinalBossWobble.logicMap.actor, visual, 10, 10, 1f, 1.5f);
        this.rotateUI.rotX = rot;
        this.rotateUI.rotY = rot;
        while (this.rotateUI.rotX > 360)
        {
            this.rotateUI.rotX -= 360;
        }

       this.logicGotoFrame = new LogicGotoFrame(1, visual);
        this.logicGotoFrame.invisibleOnFirstFrame = true;
        this.logicFinalBossWobble.logicMap.actor.addComponent(this.breathe );
        this.logicFinalBossWobble.logicMap.actor.addComponent(logicGotoFrame);
        
        this.logicFinalBossWobble.logicMap.actor.addComponent(this);
        // The breathing effect is disabled a second time after being added to the actor, and the
        // rotation effect is disabled here too.
        this.breathe.enabled = false;
        this.rotateUI.enabled = false;
    }

    public void animIntro()
    {
        this.logicGotoFrame.setFrameToLast();
        this.breathe.enabled = true;
         this.rotateUI.enabled = true;
        // The piece plays to its last frame and, unlike quickGotoEnd, scales back down from 1.5.
        EffectScaleBackTo1.addToActorWithSpecificMc(logicFinalBossWobble.logicMap.actor, visual, 1.5f, 1.5f);
    }

    internal void quickGotoEnd()
    {
        this.logicGotoFrame.setFrameToLast();
        this.logicGotoFrame.quickGoto();
        this.breathe.enabled = true;
        this.rotateUI.enabled = true;
    }
}
