/*
 * Plays the opening tunnel cutscene of the industry entry map and hands the player a boat to
 * steer. The constructor adds this component, a frame controller for the tunnel clip and a
 * disabled follow camera to the entry actor, then asks canStartAnim whether the intro should play.
 * If it plays, the map camera, navigation, hero cursor, static camera and music are switched off,
 * and sounds and callbacks are tied to frames of the tunnel clip. Otherwise the clip jumps to its
 * last frame and the music fades in. Both paths build a hidden boat with control off. From there,
 * onBoatLand shows the boat and gives control, reaching the right boundary throws the hero onto
 * the first node of nodePart1, and AfterPitchPlayer gives navigation back.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapIndustry_Entry_IntroTunnel : ActorComponent
{
    private LogicMapIndustry_Entry logicMapIndustry_Entry;

    private LogicGotoFrame logicFrame_IntroTunnel;

    private LogicCamFollowMovieClip logicCam;

    public Boat boat;

    /// <summary>
    /// Looks up the child again on every read.
    /// </summary>
    public MovieClip camFollowMc => (MovieClip)logicFrame_IntroTunnel.visualMc.getChildByName("camFollowMc");

    public LogicMapIndustry_Entry_IntroTunnel(LogicMapIndustry_Entry i_LogicMapIndustry_Entry, MovieClip i_Anim_IntroTunnel)
    {
        logicMapIndustry_Entry = i_LogicMapIndustry_Entry;
        // The component adds itself to the entry actor, ahead of the controller and camera it
        // creates.
        logicMapIndustry_Entry.actor.addComponent(this);
        logicFrame_IntroTunnel = new LogicGotoFrame(1, i_Anim_IntroTunnel);
        logicMapIndustry_Entry.actor.addComponent(logicFrame_IntroTunnel);
        // The camera comes from addComponent's return value. It stays off unless the intro plays.
        logicCam = logicMapIndustry_Entry.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
        logicCam.enabled = false;
        if (canStartAnim())
        {
            logicCam.enabled = true;
            JukeBox.playSound(ModelSoundEnum.SFX_HEX_INDUSTRY_PRINOMEX_SEWER_LOOP, 0.1f);
            LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PRINOMEX_BOAT_SHOW_UP, 403, i_Anim_IntroTunnel);
            LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PRINOMEX_BOAT_BACK, 458, i_Anim_IntroTunnel);
            LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP_2, 490, i_Anim_IntroTunnel);
            LogicCallbackOnFrame.addSoundCallback(logicMapIndustry_Entry.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_SPLASH, 533, i_Anim_IntroTunnel);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapIndustry_Entry.actor, new Callback(onBoatLand), 533, i_Anim_IntroTunnel);
            // Fires one frame before the tunnel clip's last frame.
            LogicCallbackOnFrame.addCallbackOnFrame(logicMapIndustry_Entry.actor, new Callback(onIntroFinished), i_Anim_IntroTunnel.totalFrames - 1, i_Anim_IntroTunnel);
            logicMapIndustry_Entry.logicNavigateInMap.enabled = false;
            logicMapIndustry_Entry.actorMapLogic.heroCursor.heroRenderer.Show(visible: false);
            logicMapIndustry_Entry.actorMapLogic.cameraLogic.follow.enabled = false;
            logicMapIndustry_Entry.actorMapLogic.cameraLogic.enabled = false;
            logicMapIndustry_Entry.logicCamStatic.enabled = false;
            // Resets both the target and the shown frame to 1. The music is silenced and stopped
            // until the cutscene ends.
            logicFrame_IntroTunnel.frame = 1;
            logicFrame_IntroTunnel.quickGoto();
            logicMapIndustry_Entry.logicMusicIndustry.setVolume(0f);
            logicMapIndustry_Entry.logicMusicIndustry.stopMusic();
            if (LogicMapIndustry_Entry.DEBUG_SkipToBoat)
            {
                // Debug shortcut: jumping the clip to frame 470 skips the sound cue at 403. The
                // cues and callbacks from 490 onward, including the boat landing at 533, still
                // fire.
                i_Anim_IntroTunnel.gotoAndPlay(470);
            }
        }
        else
        {
            logicMapIndustry_Entry.logicMusicIndustry.fadeIn();
            // Skip path: the tunnel is shown at its final frame at once and the cavern light is
            // eased to scale 2.
            logicFrame_IntroTunnel.frame = logicFrame_IntroTunnel.visualMc.totalFrames;
            logicFrame_IntroTunnel.quickGoto();
            logicMapIndustry_Entry.logicMapCavernLight.setScaleWithEase(2f);
        }
        buildBoat();
    }

    private void onIntroFinished()
    {
        logicMapIndustry_Entry.actorMapLogic.cameraLogic.enabled = true;
        logicMapIndustry_Entry.actorMapLogic.cameraLogic.follow.enabled = true;
        // The map camera now follows the boat, with maxY capped at 46. The music fade runs until
        // onReachedBorder turns it off.
        logicMapIndustry_Entry.actorMapLogic.cameraLogic.follow.actorToFollow = boat;
        logicMapIndustry_Entry.logicCamStatic.enabled = false;
        logicCam.enabled = false;
        logicMapIndustry_Entry.actorMapLogic.cameraLogic.follow.maxY = 46f;
        logicMapIndustry_Entry.logicMusicFade.enabled = true;
    }

    private void buildBoat()
    {
        boat = new Boat(logicMapIndustry_Entry.actorMapLogic);
        boat.renderComponent.animView.anim.visible = false;
        boat.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.mapBackVisual);
        boat.boatControl.enabled = false;
        // The boat can move from the tunnel clip's x to 100 left of the first node of nodePart1.
        // It starts hidden at px 700.
        boat.SetBoundaries(logicFrame_IntroTunnel.visualMc.x, logicMapIndustry_Entry.nodePart1.getFirst().x - 100f);
        boat.px = 700f;
    }

    private void onBoatLand()
    {
        // The landing point is 607 right of the tunnel clip. For a clip at x = 200 it is 807: a
        // wave starts there, the boat is placed and pushed with vy 10, and two splashes fall 25 to
        // each side.
        float landX = logicFrame_IntroTunnel.visualMc.x + 607f;
        logicMapIndustry_Entry.fxWater.fakeWaveMedium(landX, 2f);
        boat.renderComponent.animView.anim.visible = true;
        boat.px = landX;
        boat.physicComponent.vy = 10f;
        giveControlToBoat();
        // The border trigger sits at boundariesMax - 50, which is 150 left of the nodePart1 node.
        boat.addComponent(new LogicCallbackOnReachX(boat.boatPhysics.boundariesMax - 50f, new Callback(onReachedBorder)));
        splashBig(1f, landX - 25f, boat.py);
        splashBig(1f, landX + 25f, boat.py);
    }

    private void onReachedBorder()
    {
        logicMapIndustry_Entry.logicMusicFade.enabled = false;
        logicMapIndustry_Entry.logicNavigateInMap.enabled = false;
        boat.boatControl.enabled = false;
        // Control stops and the throw animation plays. Frame 232 launches the hero, and the end of
        // the animation calls AfterPitchPlayer. Rotation is turned off and reset to 0 so the
        // animation plays upright.
        boat.boatRenderer.animView.setAnim(ModelFlashAnimationEnum.FX_BOAT_THROW_PLAYER_ON_LEDGE);
        boat.boatRenderer.animView.addEndCallback(new Callback(AfterPitchPlayer));
        boat.boatRenderer.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(throwPlayer), 232);
        boat.boatRotation.enabled = false;
        boat.boatRenderer.animView.rotation = 0f;
    }

    private void throwPlayer()
    {
        logicMapIndustry_Entry.logicNavigateInMap.enabled = false;
        logicMapIndustry_Entry.actorMapLogic.heroCursor.heroRenderer.Show(visible: true);
        // The hero starts 31 right of the boat and 120 above it, then arcs to the first node of
        // nodePart1.
        float startX = boat.px + 31f;
        float startY = boat.py - 120f;
        float x = logicMapIndustry_Entry.nodePart1.getFirst().x;
        float y = logicMapIndustry_Entry.nodePart1.getFirst().y;
        logicMapIndustry_Entry.actorMapLogic.heroCursor.px = startX;
        logicMapIndustry_Entry.actorMapLogic.heroCursor.py = startY;
        logicMapIndustry_Entry.actorMapLogic.heroCursor.refresh();
        LogicArcMove logicArcMove = LogicArcMove.create(startX, startY, x, y);
        logicArcMove.callbackOnEnd = new Callback(onEndArc);
        logicMapIndustry_Entry.actorMapLogic.heroCursor.addComponent(logicArcMove);
    }

    private void onEndArc()
    {
        // onEndArc and AfterPitchPlayer both place the hero on the same node. Whichever runs last,
        // the hero ends up there.
        logicMapIndustry_Entry.logicNavigateInMap.quickPlaceHeroOnNode(logicMapIndustry_Entry.nodePart1.getFirst());
        logicMapIndustry_Entry.actorMapLogic.heroCursor.refresh();
    }

    private void AfterPitchPlayer()
    {
        logicMapIndustry_Entry.logicCamStatic.enabled = true;
        logicMapIndustry_Entry.actorMapLogic.cameraLogic.followHero();
        logicMapIndustry_Entry.logicNavigateInMap.enabled = true;
        logicMapIndustry_Entry.actorMapLogic.controlFromMap.enabled = true;
        // The boat returns to its idle animation once the player is on the ledge.
        boat.boatRenderer.animView.setAnim(ModelFlashAnimationEnum.FX_BOAT_IDLE_ANIM);
        logicMapIndustry_Entry.logicNavigateInMap.quickPlaceHeroOnNode(logicMapIndustry_Entry.nodePart1.getFirst());
    }

    private void giveControlToBoat()
    {
        // Enables steering and applies the industry settings to the boat.
        boat.boatControl.enabled = true;
        boat.setForIndustry();
    }

    public void StartIntro()
    {
        if (canStartAnim())
        {
            // Does nothing when canStartAnim is false. Otherwise the tunnel plays to its end with
            // the camera on and navigation off.
            logicFrame_IntroTunnel.frame = logicFrame_IntroTunnel.visualMc.totalFrames;
            logicCam.enabled = true;
            logicMapIndustry_Entry.logicNavigateInMap.enabled = false;
        }
    }

    private bool canStartAnim()
    {
        MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_ENTRY_1);
        // The debug flag is checked first. Completing the checkpoint or having last entered it
        // also skips the intro.
        if (LogicMapIndustry_Entry.DEBUG_SkipToFirstWheel)
        {
            return false;
        }
        if (metaLevelFromOnModel.isCompleted())
        {
            return false;
        }
        if (metaLevelFromOnModel.isLastEntered())
        {
            return false;
        }
        return true;
    }

    internal void onBeat(float prct)
    {
        // Kicks the boat up by 10 times prct; prct 0.5 gives -5. A fixed upward vy of -5 is also
        // set.
        EffectKickBack.addToActor(boat, 0f, -10f * prct);
        boat.physicComponent.vy = -5f;
    }

    public static void splashBig(float force, float x, float y)
    {
        // The count is 20 times force, truncated. Force 1 gives 20 iterations, each making a left
        // and right particle, 40 in all, with speeds from 5 to 8.
        int particleCount = (int)(20f * force);
        float speed = 0f;
        for (int i = 0; i < particleCount; i++)
        {
            speed = MathFlash.random() * 3f + 5f;
            createParticuleBig(speed * force, x, y);
            createParticuleBig(-speed * force, x, y);
        }
    }

    private static GameEffect createParticuleBig(float force, float x, float y)
    {
        ModelFlashAnimation anim = ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_BLUE_ANIM;
        // Each particle gets up to ±10 of random offset and then up to ±40 more on x.
        GameEffect gameEffect = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, anim, x + MathFlash.random() * 20f - 10f, y + MathFlash.random() * 20f - 10f);
        gameEffect.physicComponent = PhysicComponent.addToActor(gameEffect);
        gameEffect.renderComponent.animView.gotoAndStop(1);
        gameEffect.px += MathFlash.random() * 80f - 40f;
        // With force 6, vx starts at 3, then gets up to ±3 added. vy starts between -24 and -12
        // (upward), then gets up to ±3 added.
        gameEffect.physicComponent.vx = force * 0.5f;
        gameEffect.physicComponent.vy = (MathFlash.random() * -4f - 4f) * MathFlash.abs(force) * 0.5f;
        gameEffect.physicComponent.vx += MathFlash.random() * force - force * 0.5f;
        gameEffect.physicComponent.vy += MathFlash.random() * force - force * 0.5f;
        gameEffect.physicComponent.gravY = 0.5f;
        // Each particle starts at a scale from 0.75 to 1, eases down to 0 and is then destroyed.
        float scale = MathFlash.random() * 0.25f + 0.75f;
        EffectScaleBackTo1 effectScaleBackTo = EffectScaleBackTo1.addToActor(gameEffect, scale, scale);
        effectScaleBackTo.ease = 0.05f;
        effectScaleBackTo.scaleGotoX = 0f;
        effectScaleBackTo.scaleGotoY = 0f;
        effectScaleBackTo.destroyActorOnEnd = true;
        return gameEffect;
    }
}
