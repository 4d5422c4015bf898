/*
 * Snaps the part 3 door animation to its last frame when the object is built, with no playback. It
 * registers itself as a completion-node component on the map actor and adds a frame driver for the
 * door clip.
 */
using UnityEngine;

public class LogicMapIndustry_Part3_OpenDoor : LogicCompleteNode {
    //======================================================================
    //REFERENCES
    //======================================================================
    private LogicMapIndustry_Part3 logicMapIndustry_Part3;

    //======================================================================
    //VARIABLES
    //======================================================================
    LogicGotoFrame logicFrame_OpenDoor;

    //======================================================================
    //CONSTRUCTOR
    //======================================================================
    public LogicMapIndustry_Part3_OpenDoor(LogicMapIndustry_Part3 i_LogicMapIndustry_Part3, MovieClip i_anim_OpenDoor)
    {
        logicMapIndustry_Part3 = i_LogicMapIndustry_Part3;
        logicMapIndustry_Part3.actor.addComponent(this);

        logicFrame_OpenDoor = new LogicGotoFrame(1, i_anim_OpenDoor);
        logicMapIndustry_Part3.actor.addComponent(logicFrame_OpenDoor);

        // The target is set to the clip's total frames and quickGoto is called right away, so the
        // clip sits on its final frame from construction.
        logicFrame_OpenDoor.frame = logicFrame_OpenDoor.visualMc.totalFrames;
        logicFrame_OpenDoor.quickGoto();

    }

     
}
