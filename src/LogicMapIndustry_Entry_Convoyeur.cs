/*
 * Plays the conveyor cutscene on the industry entry map and lets the player ride the conveyor
 * onward. The steps form a chain: each one gives a frame controller a target frame and sets its
 * callbackOnReach to the next step, so the steps always run in the order written. The constructor
 * registers every frame controller, the plant group and one follow camera on the entry map's
 * actor. If checkpoint INDUSTRY_ENTRY_1 was completed on an earlier visit, the constructor jumps
 * straight to the end state. If it has just been completed, checkNewlyComplete runs the full
 * cutscene. The single logicCam is pointed in turn at the camFollowMc child of the conveyor,
 * friend and player clips.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapIndustry_Entry_Convoyeur : LogicCompleteNode
{
    private LogicMapIndustry_Entry logicMapIndustry_Entry;

    private LogicGotoFrame logicFrame_AnimConvoyeur;

    private LogicGotoFrame logicFrame_Friend;

    private LogicGotoFrame logicFrame_TuyauShake_Left;

    private LogicGotoFrame logicFrame_TuyauShake_Right;

    private LogicGotoFrame logicFrame_Player;

    private LogicCamFollowMovieClip logicCam;

    private LogicGotoFrame logicFrame_PlatformLong;

    private LogicIndustryEntryPlantGroup logicPlantGroup;

    /// <summary>
    /// Each of these properties looks up the child named "camFollowMc" again on every read.
    /// Reassigning logicCam.visual therefore picks up whichever clip the camera should track.
    /// </summary>
    private MovieClip convoyeurCamFollow => (MovieClip)logicFrame_AnimConvoyeur.visualMc.getChildByName("camFollowMc");

    private MovieClip friendCamFollow => (MovieClip)logicFrame_Friend.visualMc.getChildByName("camFollowMc");

    private MovieClip playerCamFollow => (MovieClip)logicFrame_Player.visualMc.getChildByName("camFollowMc");

    public LogicMapIndustry_Entry_Convoyeur(LogicMapIndustry_Entry i_LogicMapIndustry_Entry, MovieClip i_AnimConvoyeur, MovieClip i_AnimFriend, MovieClip i_TuyauShakeLeft, MovieClip i_TuyauShakeRight, MovieClip i_AnimPlayer)
    {
        logicMapIndustry_Entry = i_LogicMapIndustry_Entry;
        // Every controller starts with a target of frame 1. Each is added to the entry actor, so
        // they all run alongside it.
        logicFrame_AnimConvoyeur = new LogicGotoFrame(1, i_AnimConvoyeur);
        logicMapIndustry_Entry.actor.addComponent(logicFrame_AnimConvoyeur);
        logicFrame_Friend = new LogicGotoFrame(1, i_AnimFriend);
        logicMapIndustry_Entry.actor.addComponent(logicFrame_Friend);
        logicFrame_TuyauShake_Left = new LogicGotoFrame(1, i_TuyauShakeLeft);
        logicMapIndustry_Entry.actor.addComponent(logicFrame_TuyauShake_Left);
        logicFrame_TuyauShake_Right = new LogicGotoFrame(1, i_TuyauShakeRight);
        logicMapIndustry_Entry.actor.addComponent(logicFrame_TuyauShake_Right);
        logicFrame_Player = new LogicGotoFrame(1, i_AnimPlayer);
        logicMapIndustry_Entry.actor.addComponent(logicFrame_Player);
        logicFrame_PlatformLong = new LogicGotoFrame(1, logicMapIndustry_Entry.platformLongMc);
        logicMapIndustry_Entry.actor.addComponent(logicFrame_PlatformLong);
        logicPlantGroup = new LogicIndustryEntryPlantGroup(logicMapIndustry_Entry.anim_Convoyeur_PlantMc);
        logicMapIndustry_Entry.actor.addComponent(logicPlantGroup);
        logicCam = new LogicCamFollowMovieClip(convoyeurCamFollow);
        logicMapIndustry_Entry.actor.addComponent(logicCam);
        // The camera starts disabled. Each cutscene step that needs it points it at a new visual
        // and then enables it.
        logicCam.enabled = false;
        logicPlantGroup.onCreatePlant = new Callback(onPlantCreated);
        MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_ENTRY_1);
        // This is the replay path for a checkpoint completed earlier. Setting the target and
        // calling quickGoto shows the last frame at once, with no animation. The result matches
        // the state AfterFriendAnim reaches at the end of the live cutscene.
        if (metaLevelFromOnModel.isCompletedButNotNew())
        {
            logicFrame_PlatformLong.frame = logicFrame_PlatformLong.visualMc.totalFrames;
            logicFrame_PlatformLong.quickGoto();
            logicFrame_AnimConvoyeur.frame = logicFrame_AnimConvoyeur.visualMc.totalFrames;
            logicFrame_AnimConvoyeur.quickGoto();
            logicMapIndustry_Entry.linkToConvoyeur.isEnabled = true;
            // Registers an enter node on the first node of nodePart3 and hands it JumpOnConvoyer
            // as its callback. Entering that node starts the player's ride.
            logicMapIndustry_Entry.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(logicMapIndustry_Entry.nodePart3.getFirst(), null, null, null, null, JumpOnConvoyer, null, null));
            // Choosing PLANT2 makes onPlantCreated schedule the right pipe shake instead of the
            // left.
            logicPlantGroup.modelAnim = ModelFlashAnimationEnum.FX_INDUSTRY_ENTRY_PLANT2;
            logicPlantGroup.enabled = true;
        }
    }

    private void onPlantCreated()
    {
        // A PLANT1 plant schedules ShakeLeft with a wait of 148. Any other animation, including
        // PLANT2, schedules ShakeRight with a wait of 310.
        if (logicPlantGroup.modelAnim.isEquals(ModelFlashAnimationEnum.FX_INDUSTRY_ENTRY_PLANT1))
        {
            CallbackWaitEffect.addWaitCallFctToActor(actor, ShakeLeft, 148f);
        }
        else
        {
            CallbackWaitEffect.addWaitCallFctToActor(actor, ShakeRight, 310f);
        }
    }

    private void PlayAll(MovieClip i_TopParent, bool i_Play)
    {
        for (int j = 0; j < i_TopParent.numChildren; j++)
        {
            MovieClip movieClip = i_TopParent.getChildAt(j) as MovieClip;
            if (movieClip != null)
            {
                if (i_Play)
                {
                    movieClip.gotoAndPlay(1);
                }
                else
                {
                    movieClip.gotoAndStop(1);
                }
                PlayAll(movieClip, i_Play);
            }
        }
    }

    public override void checkNewlyComplete()
    {
        base.checkNewlyComplete();
        MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_ENTRY_1);
        // The conveyor link follows isCompleted on every check. The cutscene below runs only on
        // the check where the level is newly completed.
        logicMapIndustry_Entry.linkToConvoyeur.isEnabled = metaLevelFromOnModel.isCompleted();
        if (metaLevelFromOnModel.isNewlyCompleted())
        {
            // Navigation and plant spawning stay off for the whole cutscene. AfterFriendAnim turns
            // both back on.
            logicMapIndustry_Entry.logicNavigateInMap.enabled = false;
            logicPlantGroup.enabled = false;
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
            // These sound cues are tied to frames 96, 148 and 335 of the conveyor clip. The first
            // leg stops at frame 145, so the cues at 148 and 335 can only fire after
            // TurnAroundFlash moves the target to the last frame.
            LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_GENERIC_TRIANGLE_BREAK_SOMETHING, 96, logicFrame_AnimConvoyeur.visualMc);
            LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_CONVEYOR_GLITCH, 148, logicFrame_AnimConvoyeur.visualMc);
            LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_CONVEYOR_GLITCH_GOOD, 335, logicFrame_AnimConvoyeur.visualMc);
            logicMapIndustry_Entry.logicMusicIndustry.fadeVolumeForCutscene();
            // First leg: the conveyor runs to frame 145, then TurnAroundFlash is called.
            logicFrame_AnimConvoyeur.frame = 145;
            logicFrame_AnimConvoyeur.callbackOnReach = new Callback(TurnAroundFlash);
            logicCam.visual = convoyeurCamFollow;
            logicCam.enabled = true;
        }
    }

    private void TurnAroundFlash()
    {
        // Flashes the screen, then sends the conveyor on to its last frame. The callback is
        // replaced, so reaching the end calls FriendGoesRight instead of this method again.
        EffectFlashColor.create(16777215u, 30);
        logicFrame_AnimConvoyeur.frame = logicFrame_AnimConvoyeur.visualMc.totalFrames;
        logicFrame_AnimConvoyeur.callbackOnReach = new Callback(FriendGoesRight);
    }

    private void FriendGoesRight()
    {
        // The friend clip runs to frame 386 first. The frame callback at 108 and the sounds at 125
        // and 249 fall inside that leg. The static camera is turned off so the follow camera can
        // track the friend.
        logicFrame_Friend.frame = 386;
        logicFrame_Friend.callbackOnReach = new Callback(FriendShakeRightTuyau);
        LogicCallbackOnFrame.addCallbackOnFrame(logicMapIndustry_Entry.actor, new Callback(playFriendFall), 108, logicFrame_Friend.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_FRIEND_FALL, 125, logicFrame_Friend.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_PLAYER_BOUNCE, 249, logicFrame_Friend.visualMc);
        logicMapIndustry_Entry.logicCamStatic.enabled = false;
        logicCam.visual = friendCamFollow;
        logicCam.enabled = true;
    }

    private void playFriendFall()
    {
        // Plays at volume 0.5, cued by frame 108 of the friend clip.
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_MOVE, 0.5f);
    }

    internal void onBeat()
    {
        // Passes the beat on to the plant group.
        logicPlantGroup.onBeat();
    }

    private void FriendShakeRightTuyau()
    {
        // Second leg of the friend clip, to its last frame. The pipe clank and the right shake
        // fire right away, as this leg starts.
        logicFrame_Friend.frame = logicFrame_Friend.visualMc.totalFrames;
        logicFrame_Friend.callbackOnReach = new Callback(AfterFriendAnim);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_INDUSTRY_PIPE_CLANK);
        ShakeRight();
    }

    private void AfterFriendAnim()
    {
        // Hands control back to the player: navigation, hero camera and static camera. The follow
        // camera is turned off at the same time.
        logicMapIndustry_Entry.logicNavigateInMap.enabled = true;
        logicCam.enabled = false;
        logicMapIndustry_Entry.actorMapLogic.cameraLogic.followHero();
        logicMapIndustry_Entry.logicCamStatic.enabled = true;
        // Rotates the long platform to its last frame. AfterPlatformAnim then restores the music
        // volume that checkNewlyComplete faded for the cutscene.
        logicFrame_PlatformLong.frame = logicFrame_PlatformLong.visualMc.totalFrames;
        logicFrame_PlatformLong.callbackOnReach = new Callback(AfterPlatformAnim);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_INDUSTRY_PLATFORM_ROTATE);
        // Sets up the same enter node and PLANT2 plant group as the replay path in the
        // constructor. Both paths therefore leave the map in the same state.
        logicMapIndustry_Entry.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(logicMapIndustry_Entry.nodePart3.getFirst(), null, null, null, null, JumpOnConvoyer, null, null));
        logicPlantGroup.modelAnim = ModelFlashAnimationEnum.FX_INDUSTRY_ENTRY_PLANT2;
        logicPlantGroup.enabled = true;
        EndPlant02();
    }

    private void AfterPlatformAnim()
    {
        logicMapIndustry_Entry.logicMusicIndustry.fadeVolumeBackToNormal();
    }

    private void EndPlant01()
    {
    }

    private void ShakeLeft()
    {
        // Restarts the pipe clip at frame 1 and sets the controller's target to the last frame.
        // Each call plays the whole shake again from the start.
        logicFrame_TuyauShake_Left.visualMc.gotoAndPlay(1);
        logicFrame_TuyauShake_Left.frame = logicFrame_TuyauShake_Left.visualMc.totalFrames;
    }

    private void EndPlant02()
    {
    }

    private void ShakeRight()
    {
        // Same as ShakeLeft, on the right pipe clip.
        logicFrame_TuyauShake_Right.visualMc.gotoAndPlay(1);
        logicFrame_TuyauShake_Right.frame = logicFrame_TuyauShake_Right.visualMc.totalFrames;
    }

    private void EndShakeRight()
    {
    }

    private void JumpOnConvoyer()
    {
        // Called by the nodePart3 enter node. It plays the player's clip to its end, with sound
        // cues from frame 5 to frame 379. Reaching the end calls GotoIndustryPart1.
        logicMapIndustry_Entry.logicMusicIndustry.fadeVolumeForCutscene();
        logicFrame_Player.frame = logicFrame_Player.visualMc.totalFrames;
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_PLAYER_JUMP_SIDES, 5, logicFrame_Player.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP_OUT, 46, logicFrame_Player.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_FRIEND_FALL, 66, logicFrame_Player.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_PLAYER_BOUNCE, 81, logicFrame_Player.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PLAYER_PANIC, 204, logicFrame_Player.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_PLAYER_MOVE_BETWEEN_NODES, 243, logicFrame_Player.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_FRIEND_FALL, 256, logicFrame_Player.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_PLAYER_BOUNCE, 275, logicFrame_Player.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_PLAYER_BOUNCE, 288, logicFrame_Player.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_LATCH_OPEN, 338, logicFrame_Player.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_MOVE, 379, logicFrame_Player.visualMc);
        logicFrame_Player.callbackOnReach = new Callback(GotoIndustryPart1);
        // The camera tracks the player clip while the real hero cursor is hidden and navigation is
        // off. The follow maxY is raised to 10000, well above the 46 the tunnel intro sets.
        logicCam.visual = playerCamFollow;
        logicCam.enabled = true;
        logicMapIndustry_Entry.logicNavigateInMap.enabled = false;
        logicMapIndustry_Entry.actorMapLogic.heroCursor.heroRenderer.Show(visible: false);
        logicMapIndustry_Entry.logicCamStatic.enabled = false;
        logicMapIndustry_Entry.actorMapLogic.cameraLogic.follow.maxY = 10000f;
    }

    private void GotoIndustryPart1()
    {
        logicMapIndustry_Entry.logicMusicIndustry.fadeVolumeBackToNormal();
        // Fades to color 0u over 60, then loads the next map.
        EffectFlashColorFadeIn.create(0u, 60, new Callback(LoadIndustryPart1));
    }

    private void LoadIndustryPart1()
    {
        // If no UI_Map is found, no switch happens and the screen stays faded.
        UI_Map uiMap = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        if (uiMap != null)
        {
            uiMap.SwitchMap(ModelMapEnum.MAP_INDUSTRY_PART1, 0u);
        }
    }
}
