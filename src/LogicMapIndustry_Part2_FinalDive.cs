/*
 * Controls the final dive and dive-door animations through two LogicGotoFrame components, which
 * the constructor registers on the map actor together with this component itself. Reset snaps the
 * dive to frame 1, clears its callback and snaps the doors to frame 65. StartDive resets, then
 * aims the dive at its last frame and shakes the camera when that frame is reached. Stop freezes
 * the dive where it is, and CloseDoor aims the doors at their last frame.
 */
using UnityEngine;

public class LogicMapIndustry_Part2_FinalDive : ActorComponent
{
    LogicMapIndustry_Part2 logicMapIndustry_Part2;
    LogicGotoFrame logicFrame_FinalDive;
    LogicGotoFrame logicFrame_DiveDoors;

    public LogicMapIndustry_Part2_FinalDive(LogicMapIndustry_Part2 i_LogicMapIndustry_Part2, MovieClip i_Anim_FinalDive, MovieClip i_Anim_DiveDoors)
    {
        this.logicMapIndustry_Part2 = i_LogicMapIndustry_Part2;
        this.logicMapIndustry_Part2.actor.addComponent(this);

        this.logicFrame_FinalDive = new LogicGotoFrame(1, i_Anim_FinalDive);
        this.logicMapIndustry_Part2.actor.addComponent(this.logicFrame_FinalDive);

        this.logicFrame_DiveDoors = new LogicGotoFrame(65, i_Anim_DiveDoors);
        this.logicMapIndustry_Part2.actor.addComponent(this.logicFrame_DiveDoors);

        Reset();
    }

    public void Reset()
    {
        this.logicFrame_FinalDive.frame = 1;
        this.logicFrame_FinalDive.quickGoto();
        this.logicFrame_FinalDive.callbackOnReach = null;
        this.logicFrame_DiveDoors.frame = 65;
        this.logicFrame_DiveDoors.quickGoto();
    }

    public void StartDive()
    {
        this.Reset();
        // Targeting totalFrames lets the goto play through the whole dive; the callback is set
        // after Reset because Reset clears it.
        this.logicFrame_FinalDive.frame = this.logicFrame_FinalDive.visualMc.totalFrames;
        this.logicFrame_FinalDive.callbackOnReach = new Callback(EndReached);
    }
    private void EndReached()
    {
        EffectShake.addToActor(CameraFlash.mainCamera, 75, 75);
    }

    public void Stop()
    {
        // Using the current frame as the target halts playback there, and clearing the callback
        // stops the end shake.
        this.logicFrame_FinalDive.frame = this.logicFrame_FinalDive.visualMc.currentFrame;
        this.logicFrame_FinalDive.callbackOnReach = null;
    }

    public void CloseDoor()
    {
        this.logicFrame_DiveDoors.frame = this.logicFrame_DiveDoors.visualMc.totalFrames;
    }
}
