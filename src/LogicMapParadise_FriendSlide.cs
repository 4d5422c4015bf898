/*
 * Runs a node-triggered slide sequence on the map. Entering the node shows a button, and
 * activating it swaps the idle slide effect for its activate animation. That animation carries
 * frame callbacks for fireworks, sounds, a water bump and the camera hand-back. While it plays, a
 * follower keeps the camera on a clip inside the animation, and static camera, navigation, hero
 * display and friend-follow are switched off. EndSlide later returns control to the main camera
 * and puts the friend into its idle-in-water state. splashBig is a separate helper that spawns
 * physics-driven droplets.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapParadise_FriendSlide : ActorComponent
{
    /// <summary>
    /// Back-reference to the map logic, which supplies the actor, node list, enter-node registry,
    /// camera switches and the firework and friend handlers used here.
    /// </summary>
    private LogicMapParadise logicMapParadise;

    //Data
    private GameEffect slide;

    //Logic
    private LogicGotoFrame logicFrame_SlideBtn;
    /// <summary>
    /// Kept so ActivateSlide can unregister this trigger and getMyNode can report its node.
    /// </summary>
    private LogicEnterNodeGeneric btnBehavior;
    /// <summary>
    /// Null until ActivateSlide creates it, and reset to null by destroyLogicCam.
    /// </summary>
    private LogicCamFollowMovieClip logicCam;

    //Visual
    public MovieClip visual;

    //=============================================
    // CONSTRUCTOR
    //=============================================
    public LogicMapParadise_FriendSlide(LogicMapParadise i_LogicMapParadise, MovieClip i_Anim, MovieClip slideBtn)
    {
        visual = i_Anim;
        logicMapParadise = i_LogicMapParadise;
        // Starts on the idle animation; ActivateSlide later replaces it on the same effect.
        slide = GameEffect.createFx((DisplayObjectContainer)i_Anim, ModelFlashAnimationEnum.FX_SLIDE_IDLE, 0, 0);

        logicFrame_SlideBtn = new LogicGotoFrame(1, slideBtn);
        // Makes the button clip hide itself once it plays to its last frame.
        logicFrame_SlideBtn.invisibleOnLastFrame = true;
        logicMapParadise.actor.addComponent(logicFrame_SlideBtn);

        // Built on node 7 of the paradise node list; OpenBtn, ActivateBtn and CloseBtn fill the
        // first three handler slots and the remaining four are null.
        btnBehavior = new LogicEnterNodeGeneric(logicMapParadise.nodeParadise.getAt(7), OpenBtn, ActivateBtn, CloseBtn, null, null, null, null);
        logicMapParadise.logicEnterNodes.addLogicEnternode(btnBehavior);

        new ViewMapBtnActivate(logicMapParadise.actor, slideBtn);
    }

    //=============================================
    // FUNCTIO
    //=============================================

    public void hide()
    {
        visual.visible = false;
    }

    private void destroySlide()
    {
        // Clearing the field after destroying makes a second call a no-op.
        if (slide == null) return;
        slide.destroy();
        slide = null;
    }

    public MetaMapNode getMyNode()
    {
        return btnBehavior.node;
    }

    public override void destroy()
    {
        base.destroy();
        // Also tears down the camera follower if the slide was ever started.
        if (slide != null) slide.destroy();
        destroyLogicCam();
    }

    //------------------------
    // Appear
    //------------------------
    private void OpenBtn()
    {
        // Snapping to frame 1 first makes the show animation start from the beginning even if the
        // button was mid-animation.
        logicFrame_SlideBtn.frame = 1;
        logicFrame_SlideBtn.quickGoto();
        // Cleared and followed by a forced visible so the clip shows while it sits on frame 1; the
        // new target of 60 then plays frames 1 to 60.
        logicFrame_SlideBtn.invisibleOnFirstFrame = false;
        logicFrame_SlideBtn.visualMc.visible = true;
        logicFrame_SlideBtn.frame = 60;

        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_BTN_SHOW);

    }
    private void ActivateBtn()
    {
        // Jumps to 61 and targets 80, so the press segment 61–80 plays while the slide starts at
        // once without waiting for it.
        logicFrame_SlideBtn.frame = 61;
        logicFrame_SlideBtn.quickGoto();
        logicFrame_SlideBtn.frame = 80;
        ActivateSlide();
    }
    private void CloseBtn()
    {
        // Resets the button to its hidden frame-1 state, the same steps refresh uses.
        logicFrame_SlideBtn.frame = 1;
        logicFrame_SlideBtn.quickGoto();
        logicFrame_SlideBtn.invisibleOnFirstFrame = true;
        logicFrame_SlideBtn.visualMc.visible = false;
    }


    //------------------------
    // Idle
    //------------------------

    public override void refresh()
    {
        base.refresh();
        logicFrame_SlideBtn.frame = 1;
        logicFrame_SlideBtn.quickGoto();
        logicFrame_SlideBtn.invisibleOnFirstFrame = true;
        logicFrame_SlideBtn.visualMc.visible = false;
    }



    //------------------------
    // Slide
    //------------------------
    void ActivateSlide()
    {
        // Unregistering first keeps the node trigger from calling ActivateBtn again during or
        // after the slide.
        logicMapParadise.logicEnterNodes.removeLogicEnternode(btnBehavior);

        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_SLIDE_TRIANGLE_ACTIVATE);

        slide.renderComponent.setAnim(ModelFlashAnimationEnum.FX_SLIDE_ACTIVATE);
        // Frame cues on the activate animation: fireworks run from 105 to 250, and the water bump
        // fires at 796.
        slide.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(logicMapParadise.startFirework), 105);
        slide.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(logicMapParadise.stopFirework), 250);
        slide.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(bumpWater), 796);
        // getNbFrames is read after setAnim, so it counts the activate animation; with 900 frames,
        // EndSlide fires at 898.
        slide.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(EndSlide), slide.renderComponent.animView.getNbFrames() - 2);

        slide.renderComponent.animView.registerSound(415, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_SLIDE_APPEAR);
        slide.renderComponent.animView.registerSound(636, ModelSoundEnum.SFX_HEX_PARADISE_FRIEND_CLIMB_SLIDE);
        slide.renderComponent.animView.registerSound(684, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_FRIEND_JUMP_IN_WATER);
        
        // EndAnim freezes the effect on its last frame so the final pose stays on screen.
        slide.renderComponent.animView.addEndCallback(new Callback(EndAnim));

            

        // camFollowMc is looked up in the slide's current animation, so this must come after
        // setAnim.
        logicCam = new LogicCamFollowMovieClip(camFollowMc);
        logicMapParadise.actor.addComponent(logicCam);

        // The static camera and map navigation are turned off and the hero is hidden while the
        // camera follows the clip.
        logicMapParadise.logicCamStatic.enabled = false;

        logicMapParadise.logicNavigateInMap.enabled = false;
        logicMapParadise.actorMapLogic.heroCursor.heroRenderer.Show(false);

        logicMapParadise.DisactivateFollowFriend();
    }

    void playSound(ModelSound modelSound)
    {
        JukeBox.playSound(modelSound);
    }

    void bumpWater()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_SPLASH);
        logicMapParadise.bumpWaterOnFriendLand();
    }

    void EndSlide()
    {
        // Only disabled here; the follower stays on the actor until destroy calls destroyLogicCam.
        logicCam.enabled = false;

        // Hands the camera back to the main follow with zoom 0.8, a -200 vertical offset and slow
        // 0.01 easing on both axes.
        logicMapParadise.actorMapLogic.cameraLogic.zoomAt(0.8f);
        logicMapParadise.actorMapLogic.cameraLogic.follow.offsetY = -200;
        logicMapParadise.actorMapLogic.cameraLogic.follow.easeX = 0.01f;
        logicMapParadise.actorMapLogic.cameraLogic.follow.easeY = 0.01f;

        logicMapParadise.ActivateFriendIdleWaterFromSlide();
    }

    void EndAnim()
    {
        slide.renderComponent.animView.gotoAndStopLastFrame();
    }




    /// <summary>
    /// Each of the 20 loops spawns a mirrored pair with force = random*3+3; a random value of 0.5
    /// gives 4.5 and -4.5, so one call makes 40 particles.
    /// </summary>
    public void splashBig(float x, float y)
    {
        float force = 0;
        int nb = 20;
        for (int i = 0; i < nb; i++)
        {
            force = MathFlash.random() * 3 + 3;
            createParticuleSplashBig(force, x, y);
            createParticuleSplashBig(-force, x, y);
        }
    }

    private GameEffect createParticuleBig(float force, float x, float y)
    {
        // The spawn point is jittered by random*20-10 on each axis around (x, y).
        GameEffect effect = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_WATER_BOAT_PARTICLE_BLUE_ANIM, x + MathFlash.random() * 20 - 10, y + MathFlash.random() * 20 - 10);
        effect.physicComponent = PhysicComponent.addToActor(effect);
        effect.renderComponent.animView.gotoAndStop(1);
        effect.px += MathFlash.random() * 80 - 40;
        // With force 4.5, vx starts at 2.25 and vy at (random*-4-4)*4.5*0.5, so a random value of
        // 0.5 gives -13.5. Both then get random*force-force*0.5 jitter, which is ±2.25 whichever
        // sign force has.
        effect.physicComponent.vx = force * 0.5f;
        effect.physicComponent.vy = (MathFlash.random() * -4 - 4) * MathFlash.abs(force) * 0.5f;
        effect.physicComponent.vx += MathFlash.random() * force - force * 0.5f;
        effect.physicComponent.vy += MathFlash.random() * force - force * 0.5f;
        effect.physicComponent.gravY = 0.25f;
        // Starts at a scale between 0.75 and 1. The scale eases toward 0 at 0.05 per step, and the
        // effect destroys the particle when it finishes.
        float scale = MathFlash.random() * 0.25f + 0.75f;
        EffectScaleBackTo1 scaleEffect = EffectScaleBackTo1.addToActor(effect, scale, scale);
        scaleEffect.ease = 0.05f;
        scaleEffect.scaleGotoX = 0;
        scaleEffect.scaleGotoY = 0;
        scaleEffect.destroyActorOnEnd = true;
        return effect;

    }
    private GameEffect createParticuleSplashBig(float force, float x, float y)
    {
        // Thin wrapper; splashBig goes through it for every particle.
        GameEffect part = createParticuleBig(force, x, y);
        return part;
    }


    void destroyLogicCam()
    {
        if (logicCam == null) return;
        // Disabled before removal, then nulled so repeated calls do nothing.
        logicCam.enabled = false;
        logicCam.destroyAndRemoveFromActor();
        logicCam = null;
    }

    /// <summary>
    /// Resolved by name on each access; returns null if the animation has no child of that name or
    /// it is not a MovieClip.
    /// </summary>
    MovieClip camFollowMc { get { return slide.renderComponent.animView.anim.getChildByName("camFollowMc") as MovieClip; } }
}
