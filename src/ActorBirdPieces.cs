/*
 * Drives the effect tied to the CAVERN_1 checkpoint. The constructor spawns the idle effect at the
 * parent's position and locks the link. refresh shows the finished state if the level was
 * completed on an earlier visit. checkNewlyComplete plays the assemble cutscene once: it suspends
 * map navigation and the static camera, and attaches a camera follower. Frame callbacks shake the
 * camera, and the end callbacks chain AfterAssemble, then Completed, which restores control and
 * unlocks the link.
 */
using UnityEngine;

public class ActorBirdPieces : LogicCompleteNode
{
    LogicMapCavern logicMapCavern;
    MetaMapLink linkToActivate;
    GameEffect BirdPieces;
    LogicCamFollowMovieClip logicCam;

    public ActorBirdPieces(MovieClip parent, LogicMapCavern i_LogicMapCavern, MetaMapLink i_Link)
    {
        logicMapCavern = i_LogicMapCavern;
        BirdPieces = GameEffect.createFx(CameraFlash.mainCamera.gameVisualContainer.foreFxVisual, ModelFlashAnimationEnum.FX_BIRD_PIECES_IDLE, parent.x, parent.y);
        linkToActivate = i_Link;
        // The link stays disabled until refresh sees an earlier completion or the cutscene reaches
        // Completed.
        linkToActivate.isEnabled = false;
    }

    public MovieClip camFollowMc
    {
        // The child is looked up in whichever animation is currently set, so the result changes
        // after each setAnim.
        get
        { return (MovieClip)BirdPieces.renderComponent.animView.anim.getChildByName("camFollowMc"); }
    }


    public override void destroy()
    {
        base.destroy();
        if (BirdPieces != null)
        {
            BirdPieces.destroy();
        }
    }

    public override void refresh()
    {
        base.refresh();
        MetaSongProgress cavern1progress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.CAVERN_1);
        if (cavern1progress.isCompletedButNotNew())
        {
            BirdPieces.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BIRD_PIECE_COMPLETED);
            linkToActivate.isEnabled = true;
        }
        else
        {
            BirdPieces.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BIRD_PIECES_IDLE);
        }
    }

    public override void checkNewlyComplete()
    {
        base.checkNewlyComplete();
        MetaSongProgress cavern1progress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.CAVERN_1);
        if (cavern1progress.isNewlyCompleted())
        {
            BirdPieces.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BIRD_PIECE_ASSEMBLE);
            BirdPieces.renderComponent.animView.addEndCallback(new Callback(AfterAssemble));
            // Frame 267 is the cage break, with a shake of force 20 and a sound; frame 590 shakes
            // with force 40, passed as the bound argument of Callback<int>.
            BirdPieces.renderComponent.animView.addCallbackOnFrame(new Callback(onBreakCage), 267);
            BirdPieces.renderComponent.animView.addCallbackOnFrame(new Callback<int>(shakeCam, 40), 590);
            logicMapCavern.logicNavigateInMap.enabled = false;
            logicMapCavern.logicCamStatic.enabled = false;
            // The follower exists only on this path. The null check in Completed relies on that,
            // and at the end the follower is disabled rather than removed from the actor.
            logicCam = logicMapCavern.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
            logicMapCavern.logicCamBreath.stopBreath();
        }


    }

    void onBreakCage()
    {
        shakeCam(20);
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_UNLOCK_HIT);
    }

    void shakeCam(int force)
    {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, force, force);
    }

    void AfterAssemble()
    {
        BirdPieces.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BIRD_PIECE_FLY);
        BirdPieces.renderComponent.animView.addEndCallback(new Callback(Completed));

        // setAnim replaced the animation, so the follower is re-pointed at the camFollowMc child
        // inside the FLY animation.
        logicCam.visual = camFollowMc;
    }

    void Completed()
    {
        BirdPieces.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BIRD_PIECE_COMPLETED);
        linkToActivate.isEnabled = true;
        logicMapCavern.logicNavigateInMap.enabled = true;
        logicMapCavern.logicCamStatic.enabled = true;
        logicMapCavern.logicCamBreath.startBreath();
        // On completion, control and camera breathing return, and the cavern light is eased to
        // scale 1.25.
        logicMapCavern.logicMapCavernLight.setScaleWithEase(1.25f);

        if (logicCam != null)
        {
            logicCam.enabled = false;
        }
    }

}
