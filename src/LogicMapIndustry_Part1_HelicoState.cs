/*
 * Owns the helicopter effect and its animation states, starting from a sad idle animation with a
 * disabled camera follower. SetLand waits for the idle animation to reach frame 59 or 119 before
 * switching to the happy landing. The landing carries frame-bound sounds and has the camera follow
 * a clip inside the effect. When the landing ends, the effect returns to happy idle and navigation
 * and music volume are restored. SetGrab hides the hero and plays the grab animation, then hides
 * the effect and passes control to helicoControl.ShowHelico.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapIndustry_Part1_HelicoState : ActorComponent
{
    LogicMapIndustry_Part1 logicMapIndustry_Part1;

    GameEffect helicoVisual;
    /// <summary>
    /// Created with no target and disabled; onIdleWait points it at camFollowMc only while the
    /// landing plays.
    /// </summary>
    LogicCamFollowMovieClip logicCam;

    public LogicMapIndustry_Part1_HelicoState(LogicMapIndustry_Part1 i_LogicMapIndustry_Part1, MovieClip parent )
    {
        logicMapIndustry_Part1 = i_LogicMapIndustry_Part1;
        logicMapIndustry_Part1.actor.addComponent(this);

        logicCam = new LogicCamFollowMovieClip(null);
        logicMapIndustry_Part1.actor.addComponent(logicCam);
        logicCam.enabled = false;

        helicoVisual = GameEffect.createFx(parent, ModelFlashAnimationEnum.FX_HELICO_SAD_IDLE, 0, 0);
    }

    /// <summary>
    /// With the static debug flag set, returns true at once. Otherwise it returns false as soon as
    /// any of the three INDUSTRY_PART1 songs reports isCompletedButNotNew, and true only when none
    /// of them do.
    /// </summary>
    bool isHelicoAlreadyLanded()
    {
        if (LogicMapIndustry_Part1.DEBUG_FastHelico) return true;

        MetaSongProgress metaSong = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART1_1);
        MetaSongProgress metaSong1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART1_2);
        MetaSongProgress metaSong2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART1_3);

        if (metaSong.isCompletedButNotNew()) return false;
        if (metaSong1.isCompletedButNotNew()) return false;
        if (metaSong2.isCompletedButNotNew()) return false;

        return true;
    }

  

    public override void destroy()
    {
        base.destroy();
        if (helicoVisual != null) helicoVisual.destroy();
    }

    public void SetLand()
    {
        // Waits for the next hook frame: before frame 59 it waits for 59, and from 59 on it waits
        // for 119. For example, at frame 70 the callback fires at 119.
        int frameToPlay = 59;
        if (helicoVisual.renderComponent.animView.anim.currentFrame >= 59) frameToPlay = 119;

        LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(onIdleWait), frameToPlay, helicoVisual.renderComponent.animView.anim);
        // The music is lowered for the landing, and AfterLand brings it back.
        logicMapIndustry_Part1.logicMusic.fadeVolumeForCutscene();
    }

    void onIdleWait ()
    {
        helicoVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_HELICO_HAPPY_LAND);

        // These sounds are tied to frames 348 to 638 of the landing animation, so each plays only
        // if the animation reaches that frame.
        helicoVisual.renderComponent.animView.registerSound(348, ModelSoundEnum.SFX_HEX_INDUSTRY_HELICOPTER_PANIC);
        helicoVisual.renderComponent.animView.registerSound(472, ModelSoundEnum.SFX_HEX_PLAYER_BOUNCE);
        helicoVisual.renderComponent.animView.registerSound(525, ModelSoundEnum.SFX_HEX_INDUSTRY_HELICO_TAP);
        helicoVisual.renderComponent.animView.registerSound(590, ModelSoundEnum.SFX_HEX_INDUSTRY_HELICO_TAP_LAND);        
        helicoVisual.renderComponent.animView.registerSound(638, ModelSoundEnum.SFX_HEX_INDUSTRY_HELICOPTER_OKAY);
        helicoVisual.renderComponent.animView.addEndCallback(new Callback(AfterLand));
        // camFollowMc is a child of the landing animation, so it is read after setAnim has
        // switched to that animation.
        logicCam.enabled = true;
        logicCam.visual = camFollowMc;
    }

    void PlayPanicLandSound()
    {
        // Plays the panic sound directly, apart from the frame-bound registration in onIdleWait.
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_INDUSTRY_HELICOPTER_PANIC);
    }

    void PlayHappyLandSound()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_INDUSTRY_HELICOPTER_OKAY);
    }

    /// <summary>
    /// Reverses what the landing changed: happy idle animation, navigation on, music volume back to
    /// normal and camera follower off.
    /// </summary>
    void AfterLand ()
    {
        helicoVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_HELICO_HAPPY_IDLE);
        logicMapIndustry_Part1.logicNavigateInMap.enabled = true;
        logicMapIndustry_Part1.logicMusic.fadeVolumeBackToNormal();
        logicCam.enabled = false;
    }

    public void SetGrab()
    {

        // Hides the hero's renderer before the grab animation plays.
        logicMapIndustry_Part1.actorMapLogic.heroCursor.heroRenderer.Show(false);
        helicoVisual.renderComponent.setAnim(ModelFlashAnimationEnum.FX_HELICO_HAPPY_GRABPLAYER);
        helicoVisual.renderComponent.animView.addEndCallback(new Callback(AfterGrab));
    }

    void AfterGrab()
    {
        // Hides the effect's visual instead of destroying it, leaving cleanup to destroy.
        helicoVisual.renderComponent.animView.visual.visible = false;
        logicMapIndustry_Part1.helicoControl.ShowHelico();
    }

    public void destroyHelico()
    {
        helicoVisual.destroy();
    }

    #region ANIM

    /// <summary>
    /// Looked up inside whichever animation setAnim last set on the effect, so the result depends
    /// on the current state.
    /// </summary>
    MovieClip camFollowMc
    {
        get
        {
            return (MovieClip)(helicoVisual.renderComponent.animView.anim).getChildByName("camFollowMc");
        }
    }
    #endregion
}
