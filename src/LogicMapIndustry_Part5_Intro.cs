
/// <summary>
/// Plays the opening camera pan of the intro clip and its trail, or skips straight to their final
/// frames. The constructor chooses the path. Both paths end in EndIntro, which gives the camera,
/// the navigation, map control and the hero back to the map. The crown sequence later calls
/// hideTrail to remove both clips.
/// </summary>
public class LogicMapIndustry_Part5_Intro : ActorComponent
{

    LogicMapIndustry_Part5 logicMap;
    LogicGotoFrame logicGoto;
    LogicGotoFrame logicGotoTrail;
    LogicCamFollowMovieClip logicCam;
    public LogicMapIndustry_Part5_Intro(LogicMapIndustry_Part5 i_LogicMapIndustry_Part5, MovieClip i_Anim_Intro)
    {
        this.logicMap = i_LogicMapIndustry_Part5;
        this.logicMap.actor.addComponent(this);


        this.logicGoto = new LogicGotoFrame(1, i_Anim_Intro);
        this.logicMap.actor.addComponent(this.logicGoto);

        // trailMc and camFollowMc read children of logicGoto.visualMc, so logicGoto has to be
        // created first.
        this.logicGotoTrail = new LogicGotoFrame(1, trailMc);
        this.logicMap.actor.addComponent(this.logicGotoTrail);
        this.logicGotoTrail.invisibleOnFirstFrame = true;

        this.logicCam = new LogicCamFollowMovieClip(this.camFollowMc);
        this.logicMap.actor.addComponent(this.logicCam);
        this.logicCam.enabled = false;

        // Navigation is off before the branch. In the skip path, EndIntro enables it again
        // straight away.
        this.logicMap.logicNavigateInMap.enabled = false;
        // The intro plays only when the map starts from its intro and the debug skip is off.
        // Otherwise both clips are snapped to their last frame.
        if (this.logicMap.isStartingFromIntro() && LogicMapIndustry_Part5.DEBUG_SKipIntro == false)
        {
            this.logicMap.logicNavigateInMap.enabled = false;
            this.logicMap.actorMapLogic.controlFromMap.enabled = false;
            this.logicMap.actorMapLogic.heroCursor.heroRenderer.Show(false);


            this.logicCam.enabled = true;
            this.logicMap.actorMapLogic.cameraLogic.follow.enabled = false;
            this.logicMap.actorMapLogic.cameraLogic.enabled = false;
            this.logicMap.logicCamStatic.enabled = false;
            this.logicMap.logicMusic.setAmbience();
            startIntro();
        }else
        {
            this.logicCam.enabled = false;
            this.logicGoto.setFrameToLast();
            this.logicGoto.quickGoto();
            this.logicGotoTrail.setFrameToLast();
            this.logicGotoTrail.quickGoto();
            EndIntro();
        }
    }

    /// <summary>
    /// The clip runs to its last frame, where EndIntro is called. The trail starts at frame 700,
    /// the pan sound plays at 60 and the star dust sound starts at 365.
    /// </summary>
    void startIntro()
    {
        this.logicGoto.enabled = true;
        this.logicGoto.setFrameToLast();
        this.logicCam.enabled = true;

        LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(onTrail), 700, this.logicGoto.visualMc);
        this.logicGoto.callbackOnReach = new Callback(EndIntro);

        LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_TOWER_CAMERA_PAN_UP, 60, this.logicGoto.visualMc);
        LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(logicMap.StartStarDustSound), 365, this.logicGoto.visualMc);

    }

    private void onTrail()
    {
        this.logicGotoTrail.setFrameToLast();
    }

    private void EndIntro()
    {
        this.logicMap.actorMapLogic.cameraLogic.follow.enabled = true;
        this.logicMap.actorMapLogic.cameraLogic.enabled = true;
        this.logicMap.logicNavigateInMap.enabled = true;
        this.logicMap.actorMapLogic.controlFromMap.enabled = true;
        this.logicMap.actorMapLogic.heroCursor.heroRenderer.Show(true);
        this.logicCam.enabled = false;
    }

    private MovieClip camFollowMc
    {
        get
        {
            return (MovieClip)this.logicGoto.visualMc.getChildByName("camFollowMc");
        }
    }

    private MovieClip trailMc
    {
        get
        {
            return (MovieClip)this.logicGoto.visualMc.getChildByName("trailMc");
        }
    }

    /// <summary>
    /// This is called from the crown's onCrownOnPlayer. It stops both players so that nothing
    /// drives the clips after they are hidden.
    /// </summary>
    internal void hideTrail()
    {
        this.logicGotoTrail.enabled = false;
        this.logicGotoTrail.visualMc.visible = false;

        this.logicGoto.enabled = false;
        this.logicGoto.visualMc.visible = false;
    }
}
