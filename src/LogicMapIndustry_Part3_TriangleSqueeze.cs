/*
 * Drives the triangle squeeze clip of the part 3 map through a frame driver added to the map
 * actor. animSqueeze plays from frame 1 toward frame 78, with sounds at frames 30 and 55.
 * animBreak plays from 78 toward the last frame. hide makes the clip invisible and disables the
 * driver.
 */
using UnityEngine;

public class LogicMapIndustry_Part3_TriangleSqueeze : ActorComponent{


    //======================================================================
    //REFERENCES
    //======================================================================
    private LogicMapIndustry_Part3 logicMap;

    //======================================================================
    //VARIABLES
    //======================================================================
    LogicGotoFrame logicGoto;

    //======================================================================
    //CONSTRUCTOR
    //======================================================================
    public LogicMapIndustry_Part3_TriangleSqueeze(LogicMapIndustry_Part3 logicMapIndustry_Part3) {
        logicMap = logicMapIndustry_Part3;

        logicGoto = new LogicGotoFrame(1, logicMap.triangleSqueezeMc);
        logicMap.actor.addComponent(logicGoto);
    }

    public void animSqueeze() {

        // Frame 78 is both the end of the squeeze and the start of animBreak, so the break picks
        // up where the squeeze stops.
        logicGoto.frame = 78;

        // The frame callbacks are registered before gotoAndPlay(1) starts the clip. Each one
        // passes its sound to playSound.
        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_INDUSTRY_SQUEEZE), 30, logicGoto.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_INDUSTRY_CORRUPTING_BLOOP), 55, logicGoto.visualMc);

        logicGoto.visualMc.gotoAndPlay(1);
       
    }

    void playSound(ModelSound mSound) {
        // The sound's loudness is chosen by JukeBox from the distance between this clip and the
        // player.
        JukeBox.playSoundUpAccordingToPlayerDist(logicGoto.visualMc, mSound);
    }

    public void animBreak() {

        logicGoto.setFrameToLast();
        logicGoto.visualMc.gotoAndPlay(78);

    }

    internal void hide() {
        logicGoto.visualMc.visible = false;
        // Besides hiding the clip, the frame driver is disabled as well.
        logicGoto.enabled = false;
    }
}
