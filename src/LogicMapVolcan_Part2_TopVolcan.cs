/*
 * Runs the volcano-top plant animation that leads into the boss song at the last node of
 * nodePart3. The constructor injects VOLCAN_PART2_2 with EnterBossLevel as its callback. On entry,
 * the plant clip is targeted to its last frame, the hero is hidden and stopped, navigation is
 * disabled, the lava loop fades, and a camera follow on the clip's camFollowMc is enabled. Frame
 * callbacks along the clip play sounds and shake the camera between frames 105 and 165. Thirty
 * frames before the end, they call afterAnim on the LogicEnterSong. refresh sets whether frame 1
 * of the plant is hidden.
 */
using Assets.Plugins.jalvelix;

public class LogicMapVolcan_Part2_TopVolcan : ActorComponent {

    LogicMapVolcan_Part2 logicMapVolcan_Part2;

    LogicGotoFrame logicFrame_VolcanTopPlant;

    LogicEnterSong bossEnterLevel;

    public LogicMapVolcan_Part2_TopVolcan(LogicMapVolcan_Part2 i_LogicMapVolcan_Part2, MovieClip i_TopPlant  ) : base()
    {
        this.logicMapVolcan_Part2 = i_LogicMapVolcan_Part2;
        logicFrame_VolcanTopPlant = new LogicGotoFrame(1,i_TopPlant);
        logicMapVolcan_Part2.actor.addComponent(logicFrame_VolcanTopPlant);

        // Boss Final (Anim_Volcan_Top)
        this.bossEnterLevel = logicMapVolcan_Part2.injectSongInNode(logicMapVolcan_Part2.nodePart3.getLast(), ModelStoryCheckpointEnum.VOLCAN_PART2_2, false, new Callback(EnterBossLevel));

        // The follow camera stays off until EnterBossLevel enables it.
        this.logicCam = logicMapVolcan_Part2.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
        logicCam.enabled = false;
    }

    private void EnterBossLevel()
    {
        // Moves the clip off frame 1, which refresh may have made invisible, before the play
        // target becomes the last frame.
        logicFrame_VolcanTopPlant.frame = 2;
        logicFrame_VolcanTopPlant.quickGoto();
        logicMapVolcan_Part2.logicNavigateInMap.enabled = false;
        logicMapVolcan_Part2.fadeLavaLoop();

        Hero hero = logicMapVolcan_Part2.actorMapLogic.heroCursor;
        hero.heroRenderer.Show(false);
        hero.physicComponent.stopMovement();
        logicFrame_VolcanTopPlant.frame = logicFrame_VolcanTopPlant.visualMc.totalFrames;


          // StartLevel fires 30 frames before the end; for example, a 400-frame clip triggers it
          // at frame 370. Each callback is keyed to its own frame number, not to the order of
          // these calls.
          LogicCallbackOnFrame.addCallbackOnFrame(logicFrame_VolcanTopPlant.actor, new Callback(StartLevel), logicFrame_VolcanTopPlant.visualMc.totalFrames - 30, logicFrame_VolcanTopPlant.visualMc);
          // The shake starts at frame 105 and stops at frame 165, 60 frames later.
          LogicCallbackOnFrame.addCallbackOnFrame(logicFrame_VolcanTopPlant.actor, new Callback(startShake), 105, logicFrame_VolcanTopPlant.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(logicFrame_VolcanTopPlant.actor, new Callback(stopShake), 165, logicFrame_VolcanTopPlant.visualMc);
             LogicCallbackOnFrame.addCallbackOnFrame(logicFrame_VolcanTopPlant.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_CREATE_NODE), 17, logicFrame_VolcanTopPlant.visualMc);

             LogicCallbackOnFrame.addCallbackOnFrame(logicFrame_VolcanTopPlant.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP_2), 48, logicFrame_VolcanTopPlant.visualMc);

             LogicCallbackOnFrame.addCallbackOnFrame(logicFrame_VolcanTopPlant.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_PLANT_SHOW_UP_TOP), 103, logicFrame_VolcanTopPlant.visualMc);

            LogicCallbackOnFrame.addCallbackOnFrame(logicFrame_VolcanTopPlant.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP_2), 281, logicFrame_VolcanTopPlant.visualMc);

            LogicCallbackOnFrame.addCallbackOnFrame(logicFrame_VolcanTopPlant.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_MAP_TUTO_TRIANGLE_ENTER_NODE), 309, logicFrame_VolcanTopPlant.visualMc);

            LogicCallbackOnFrame.addCallbackOnFrame(logicFrame_VolcanTopPlant.actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, ModelSoundEnum.SFX_HEX_VOLCANO_PRINOMEX_PLANT_JUMP_IN_LEVEL), 378, logicFrame_VolcanTopPlant.visualMc);
       
        logicCam.enabled = true;
      
    }

      private void startShake()
        {
            // Kept in the field so that stopShake can remove it; stopShake needs this to have run
            // first.
            effectShakeConstant = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 15, 0);
        }

        private void stopShake()
        {
            effectShakeConstant.destroyAndRemoveFromActor();
        }

    EffectShakeConstant effectShakeConstant;

    LogicCamFollowMovieClip logicCam;

    /// <summary>
    /// Lets the song entry continue once the plant animation has played far enough.
    /// </summary>
    public void StartLevel()
    {
        bossEnterLevel.afterAnim();
    }

    public override void refresh()
    {
        base.refresh();

        MetaSongProgress metaLevel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART2_2);
        // When the checkpoint is completed or last entered, frame 1 is hidden so the plant is
        // invisible at rest; otherwise the plant shows on frame 1. Both branches reset to frame 1.
        if (metaLevel.isCompleted() || metaLevel.isLastEntered())
        {
                logicFrame_VolcanTopPlant.invisibleOnFirstFrame = true;
            logicFrame_VolcanTopPlant.frame = 1;
            logicFrame_VolcanTopPlant.quickGoto();
            
        }
        else
        {
            logicFrame_VolcanTopPlant.invisibleOnFirstFrame = false;
            logicFrame_VolcanTopPlant.frame = 1;
            logicFrame_VolcanTopPlant.quickGoto();
        }
    }

     public MovieClip camFollowMc {
        get { return (MovieClip)logicFrame_VolcanTopPlant.visualMc.getChildByName("camFollowMc"); }
    }

}
