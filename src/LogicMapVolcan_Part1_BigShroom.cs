/*
 * Drives the big mushroom sequence tied to the first volcano checkpoint song. Until that song is
 * done, refresh keeps the animation on frame 1, disables the jump link it was given and puts a
 * shadow effect on the hero. When the song is newly completed, checkNewlyComplete plays the
 * animation to its last frame, with sounds, small mushroom flashes and the music start hooked to
 * set frames, while navigation pauses and the camera follows a clip inside the animation. At the
 * end the shadow fades out and Complete enables the link and lowers the camera limit; Complete
 * also runs directly when the song was finished earlier.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;
using UnityEngine;

public class LogicMapVolcan_Part1_BigShroom : LogicCompleteNode
{
    private LogicGotoFrame logicFrame_BigShroom;
    private LogicMapVolcan_Part1 logicMapVolcan_Part1;
    private MetaMapLink linkToActivate;

    public LogicMapVolcan_Part1_BigShroom(LogicMapVolcan_Part1 i_LogicMapVolcan_Part1, MovieClip i_Anim_BigShroom, MetaMapLink i_LinkToActivate)
    {
        this.logicMapVolcan_Part1 = i_LogicMapVolcan_Part1;
        // Target frame starts at 1; moving the target to the last frame later is what plays the
        // sequence.
        logicFrame_BigShroom = new LogicGotoFrame(1, i_Anim_BigShroom);
        logicMapVolcan_Part1.actor.addComponent(logicFrame_BigShroom);
        linkToActivate = i_LinkToActivate;

        // The camera follower is created disabled and switched on only for the completion
        // sequence.
        logicCam = logicMapVolcan_Part1.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
        logicCam.enabled = false;

        fadeDarkHole = false;
    }

    public override void destroy()
    {
        base.destroy();
        // darkHole is null when the song was already done or after its fade has finished.
        if (darkHole != null)
        {
            darkHole.destroy();
        }
    }

    public override void update()
    {
        base.update();
        checkDarkHole();
    }

    private void checkDarkHole()
    {
        if (darkHole == null) return;
        if (darkHole.destroyed) return;
        // While waiting, the shadow stays on the hero; during the sequence it tracks
        // darkHoleFollow, offset by the animation clip's own position, and takes that child's
        // horizontal scale.
        if (darkHoleFollowPlayer)
        {
            Hero hero = logicMapVolcan_Part1.actorMapLogic.heroCursor;
            darkHole.px = hero.px;
            darkHole.py = hero.py;
        }
        else
        {
            if (darkHoleFollow != null)
            {
                MovieClip darkHoleMC = darkHoleFollow;
                if (darkHoleMC != null)
                {
                    darkHole.px = logicFrame_BigShroom.visualMc.x + darkHoleMC.x;
                    darkHole.py = logicFrame_BigShroom.visualMc.y + darkHoleMC.y;
                    darkHole.renderComponent.animView.setScale(darkHoleMC.scaleX);
                }
            }
        }
        if (fadeDarkHole)
        {
            // Alpha drops by 2 per second, so a fully opaque shadow is gone after half a second;
            // it is then destroyed and cleared so the checks above stop.
            darkHole.renderComponent.animView.anim.alpha -= 2 * UnityEngine.Time.deltaTime;
            if (darkHole.renderComponent.animView.anim.alpha <= 0)
            {
                fadeDarkHole = false;
                darkHole.destroy();
                darkHole = null;
            }
        }
    }


    public override void refresh()
    {
        base.refresh();

        MetaSongProgress metaSongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART1_1);
        // Song done on an earlier visit: jump straight to the finished state without playing the
        // sequence.
        if (metaSongProgress.isCompletedButNotNew())
        {
            this.Complete();
        }
        else
        {
            // The shadow is created only once, even if refresh runs again while the song is still
            // unfinished.
            if (darkHole == null)
            {
                this.darkHole = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_VOLCAN_SHADOW, logicMapVolcan_Part1.actorMapLogic.heroCursor.px, logicMapVolcan_Part1.actorMapLogic.heroCursor.py);
                darkHole.renderComponent.animView.scaleX = 1.5f;
                darkHole.renderComponent.animView.scaleY = 1.5f;
            }
            this.darkHoleFollowPlayer = true;
            logicFrame_BigShroom.frame = 1;
            logicFrame_BigShroom.quickGoto();
            linkToActivate.isEnabled = false;
        }
    }

    public override void checkNewlyComplete()
    {

        base.checkNewlyComplete();
        MetaSongProgress metaSongProgress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_PART1_1);
        // Runs only on the visit where the song has just been completed.
        if (metaSongProgress.isNewlyCompleted())
        {
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_TRANSITION_FINISH);
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_GENERIC_RUMBLE);
            // Setting the target to the last frame starts the animation toward it; LanternLitUp
            // fires when that frame is reached.
            logicFrame_BigShroom.frame = logicFrame_BigShroom.visualMc.totalFrames;
            if (LogicMapVolcan_Part1.DEBUG_quickEndShroom)
            {
                logicFrame_BigShroom.visualMc.gotoAndPlay(logicFrame_BigShroom.visualMc.totalFrames - 100);
            }

            // Frame callbacks on the animation: bridge music at 75, sounds at 348, 514 and 758,
            // small mushroom flashes at 584, 680 and 730, and full lighting 40 frames before the
            // end.
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(playBridgeToBoomBass), 75, logicFrame_BigShroom.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback<ModelSound>(PlaySound, ModelSoundEnum.SFX_HEX_MAP_TAP_GENERIC_B), 348, logicFrame_BigShroom.visualMc);

            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback<ModelSound>(PlaySound, ModelSoundEnum.SFX_HEX_VOLCANO_LAMP_CLICK), 514, logicFrame_BigShroom.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback<ModelSound>(PlaySound, ModelSoundEnum.SFX_HEX_VOLCANO_LIGHTS_ON), 758, logicFrame_BigShroom.visualMc);

            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(flashSmallShrooms), 584, logicFrame_BigShroom.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(flashSmallShrooms), 680, logicFrame_BigShroom.visualMc);
            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(flashSmallShrooms), 730, logicFrame_BigShroom.visualMc);

            LogicCallbackOnFrame.addCallbackOnFrame(actor, new Callback(LitSmallShrooms), logicFrame_BigShroom.visualMc.totalFrames - 40, logicFrame_BigShroom.visualMc);

            logicFrame_BigShroom.callbackOnReach = new Callback(LanternLitUp);

            // Navigation and camera breathing stop for the sequence and come back in LanternLitUp.
            logicMapVolcan_Part1.logicNavigateInMap.enabled = false;
            logicMapVolcan_Part1.logicCamBreath.stopBreath();
            darkHoleFollowPlayer = false;
            logicCam.visual = camFollowMc;
            logicCam.enabled = true;
        }
    }

    private void playBridgeToBoomBass()
    {
        if (LogicMapVolcan_Part1.DEBUG_quickEndShroom)
        {
            startMusic();
            return;
        }
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_VOLCANO_MUSIC_BRIDGE_TO_BOOMBASS);
        // The main music starts on the map actor after a wait of 11484, following the bridge
        // sound.
        CallbackTimerEffect.addWaitCallFctToActor(logicMapVolcan_Part1.actor, new System.Action(startMusic), 11484, true);

    }

    private void startMusic()
    {
        logicMapVolcan_Part1.logicMusic.currentMusic.playIfStopped();
    }

    private void PlaySound(ModelSound sound)
    {
        JukeBox.playSound(sound);
    }

    private void flashSmallShrooms()
    {
        logicMapVolcan_Part1.smallShrooms.flashSmallShrooms();
    }

    private void LitSmallShrooms()
    {
        logicMapVolcan_Part1.smallShrooms.LiteUpSmallShrooms();
    }

    private void LanternLitUp()
    {
        logicMapVolcan_Part1.logicNavigateInMap.enabled = true;
        logicCam.enabled = false;
        logicMapVolcan_Part1.logicCamBreath.startBreath();

        fadeDarkHole = true;
        this.Complete();
    }

    private void Complete()
    {
        // Forces the finished frame, so the result is the same whether the animation played or was
        // skipped.
        logicFrame_BigShroom.frame = logicFrame_BigShroom.visualMc.totalFrames;
        logicFrame_BigShroom.quickGoto();
        this.linkToActivate.isEnabled = true;
        // Lets the camera follow lower than the limit of 0 set in the map's start, and hides
        // camSpot0.
        logicMapVolcan_Part1.actorMapLogic.cameraLogic.follow.maxY = -285.65f;

        logicMapVolcan_Part1.camSpot0.visible = false;
    }

    private MovieClip darkHoleFollow { get { return (MovieClip)logicFrame_BigShroom.visualMc.getChildByName("darkHoleFollow"); } }
    private GameEffect darkHole;
    private bool darkHoleFollowPlayer;
    private bool fadeDarkHole;

    LogicCamFollowMovieClip logicCam;
    public MovieClip camFollowMc { get { return (MovieClip)logicFrame_BigShroom.visualMc.getChildByName("camFollowMc"); } }
}
