/*
 * Animates and positions the final boss head. It swaps the head's animations by boss phase,
 * schedules tear clips, shakes, rotates and moves the head, and starts background and effect
 * changes at set points. The constructor places the head and builds three helper components; start
 * attaches them to the boss disabled, and the anim methods later turn them on and off. Each update
 * stops finished tears once crying is off, scales the constant shake during the transform
 * animation and turns the rotation toward rotationGoto. Intro, transform and attack steps chain to
 * one another through end-of-animation and frame callbacks.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;
using System;

public class LogicFinalBoss2HeadVisual : ActorComponent
{

    private BossFinal2 boss;
    /// <summary>
    /// Offset passed to the boss's metaSpawn random source; it is incremented on every draw, so
    /// each tear uses a different offset.
    /// </summary>
    private int offset;
    public EffectGotoEaseOut logicGoto;
    public EffectShakeConstant effectShakeConstant;
    /// <summary>
    /// Target angle that the view's rotation is turned toward each update; the munch methods flip
    /// its sign on each call.
    /// </summary>
    public float rotationGoto;
    public LogicReboundOnWalls logicRebounds;
    /// <summary>
    /// Starts true; stopCrying clears it, after which each update stops the tears that have passed
    /// frame 105.
    /// </summary>
    public bool isCrying = true;

    public LogicFinalBoss2HeadVisual(BossFinal2 pBoss)
    {
        boss = pBoss;
        logicGoto = new EffectGotoEaseOut();
        effectShakeConstant = new EffectShakeConstant();
        logicRebounds = new LogicReboundOnWalls();
        // Shrinks the rebound area: 150 in from the left and right (width minus 300), 150 down
        // from the top and 500 up from the bottom (height minus 650).
        logicRebounds.bounds.x += 150;
        logicRebounds.bounds.width -= 300;
        logicRebounds.bounds.y += 150;
        logicRebounds.bounds.height -= 650;
        placeBossAtStartPosition();
    }

    public void placeBossAtStartPosition()
    {
        // Sets the head 280 above the camera's current py; x is left unchanged.
        boss.py = CameraFlash.mainCamera.py - 280;
    }

    public void placeBossAtStartPositionEldemex()
    {
        placeBossAtStartPosition();
        // replace it center
        boss.px = CameraFlash.mainCamera.px;
        // The eldemex start is centred on the camera in x and 80 further along y than the normal
        // start, which is camera py minus 200.
        boss.py += 80;
        boss.refresh();
    }

    public override void start()
    {
        base.start();
        // The three helpers are added to the boss here and switched off at once; later anim
        // methods enable them as needed.
        boss.addComponent(effectShakeConstant);
        boss.addComponent(logicGoto);
        boss.addComponent(logicRebounds);
        effectShakeConstant.enabled = false;
        logicGoto.enabled = false;
        logicRebounds.enabled = false;
    }

    // ---------------------------------------------------------------- ANIM ----------------------------------------------------

    public void randomTear()
    {
        // Tears live inside the crying animation's cryLoopMc, so nothing is scheduled while
        // another animation plays.
        if (!isValidAnim())
        {
            return;
        }
        for (int i = 0; i < cryLoopMc.numChildren; i++)
        {
            MovieClip tear = cryLoopMc.getChildAt(i) as MovieClip;
            // Children of cryLoopMc that are not clips are skipped.
            if (tear == null)
            {
                continue;
            }

            // Delay in frames, starting at 1: a draw of 0.5 gives 1 + 30 = 31 frames, which the
            // next call turns into 31 / 60 * 1000 ≈ 517 ms.
            int time = (1 + ((int)(MyMath.randomFromMetaSpawn(boss.metaSpawn, offset++) * 60)));

            // Each tear is reset and hidden until its own timed callback shows and plays it, so
            // the tears start at staggered times.
            tear.gotoAndStop(1);
            tear.visible = false;
            CallbackTimerEffect.addWaitCallbackToActor(boss, new Callback<MovieClip>(this.startTear, tear), time / 60f * 1000, true);

        }
    }

    private void startTear(MovieClip mc)
    {
        mc.visible = true;

        mc.play();
    }

    public override void update()
    {
        base.update();
        checkToStopCrying();
        updateShakeConstant();
        updateRotation();
    }

    private void updateRotation()
    {
        // Turns the view's rotation toward rotationGoto with a factor of 0.1 on every update.
        boss.renderComponent.animView.rotation = Utils.GetHomingAngle2(boss.renderComponent.animView.rotation, rotationGoto, 0.1f);
    }

    private void updateShakeConstant()
    {
        // The shake force only changes while the crying-to-transform animation plays;
        // animTransform enables the shake at zero force.
        if (!boss.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_CRYING_TO_TRANSFORM_ANIM))
        {
            return;
        }
        int currentFrame = boss.renderComponent.animView.getCurrentFrame();
        int nbFrame = boss.renderComponent.animView.getNbFrames();
        int RATIO = 150;
        currentFrame -= RATIO;

        // The force ramps up over the frames after 150. With 250 frames, frame 200 gives (200 -
        // 150) / (250 - 150) = 0.5, which is a force of 10 on both axes. Frames up to 150 clamp to
        // 0, and the last frame reaches 20.
        float ratio = (float)currentFrame / (nbFrame - RATIO);

        if (ratio < 0)
        {
            ratio = 0;
        }

        effectShakeConstant.shakeForceX = 20 * ratio;
        effectShakeConstant.shakeForceY = 20 * ratio;
    }

    private void checkToStopCrying()
    {
        // While crying is still on, no tear is stopped.
        if (isCrying)
        {
            return;
        }
        if (!isValidAnim())
        {
            return;
        }
        for (int i = 0; i < cryLoopMc.numChildren; i++)
        {
            MovieClip tear = cryLoopMc.getChildAt(i) as MovieClip;
            if (tear == null)
            {
                continue;
            }

            // Tears are stopped only once they pass frame 105; earlier ones keep playing until a
            // later update finds them past it.
            if (tear.currentFrame > 105)
            {
                tear.stop();
            }

        }
    }

    public Boolean isValidAnim()
    {
        if (boss.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_CRYING_ANIM))
        {
            return true;
        }
        return false;
    }

    // -------------------------------------------------------------- TRANSFORM ----------------------------------------------
    public void animTransform()
    {
        placeBossAtStartPosition();

        effectShakeConstant.enabled = true;
        effectShakeConstant.shakeForceX = 0;
        effectShakeConstant.shakeForceY = 0;

        // Plays the transform once. shakeABit fires on frames 50, 68, 79, 97 and 119, and at the
        // end gotoAndStopEnd holds the view on its last frame.
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_CRYING_TO_TRANSFORM_ANIM);

        boss.renderComponent.animView.isLooping = false;
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(shakeABit) , 50);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(shakeABit) , 68);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(shakeABit) , 79);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(shakeABit) , 97);
        boss.renderComponent.animView.addCallbackOnFrame(new Callback(shakeABit) , 119);
        boss.renderComponent.animView.addEndCallback(new Callback(gotoAndStopEnd));
    }

    public void animPrepareMouthAtk()
    {
        // Sets the head upright and aims the goto target at the camera centre, but does not enable
        // logicGoto.
        rotationGoto = 0;
        logicGoto.gotoPos.x = CameraFlash.mainCamera.px;
        logicGoto.gotoPos.y = CameraFlash.mainCamera.py;
    }

    public void animMunch()
    {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        boss.renderComponent.setAnim(getMunchAnimAccordingToBossPhase());
        boss.renderComponent.animView.isLooping = false;

        logicGoto.enabled = true;

        // Flips the sign of the tilt on each call, with a size of 15 plus up to 15 times the
        // random value.
        if (rotationGoto >= 0)
        {
            rotationGoto = -(MathFlash.random() * 15 + 15);
        }
        else
        {
            rotationGoto = (MathFlash.random() * 15 + 15);
        }

        // Moves the target opposite the tilt by twice its size: a rotationGoto of -20 puts the
        // head 40 to the right of the camera's px. Only the x ease is non-zero, so the head slides
        // sideways only.
        logicGoto.gotoPos.x = CameraFlash.mainCamera.px - rotationGoto * 2;
        logicGoto.gotoPos.y = CameraFlash.mainCamera.py;
        logicGoto.ease.x = 0.1f;
        logicGoto.ease.y = 0;
    }

    public void animMunchNoMove()
    {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        boss.renderComponent.setAnim(getMunchAnimAccordingToBossPhase());
        boss.renderComponent.animView.isLooping = false;

        // Uses the same tilt alternation as animMunch, at 5 plus up to 5, but the head keeps its
        // position because logicGoto is off.
        logicGoto.enabled = false;

        if (rotationGoto >= 0)
        {
            rotationGoto = -(MathFlash.random() * 5 + 5);
        }
        else
        {
            rotationGoto = (MathFlash.random() * 5 + 5);
        }
    }

    public void animHit()
    {
        // Hits are ignored during the last-phase intro and attack animations, so those animations
        // are not replaced.
        if (isLastAtk())
        {
            return;
        }
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        boss.renderComponent.setAnim(getHitAnimAccordingToBossPhase());
        boss.renderComponent.animView.isLooping = false;
    }

    public Boolean isBeingHit()
    {
        // Only the phase-1 hit animation is checked here.
        if (boss.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT))
        {
            return true;
        }
        return false;
    }

    public Boolean isLastAtk()
    {
        if (boss.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_INTRO))
        {
            return true;
        }
        if (boss.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_ATK))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// End callback set by animTransform; it holds the view on its last frame.
    /// </summary>
    private void gotoAndStopEnd()
    {
        boss.renderComponent.animView.gotoAndStopLastFrame();
    }

    public void animTransformEldemex()
    {
        // Turns the shake off and kicks the head by -50 on y as the transform to eldemex starts.
        placeBossAtStartPosition();
        effectShakeConstant.enabled = false;

        EffectKickBack.addToActor(boss, 0, -50);

        boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_CRYING_TO_ELDEMEX_ANIM);
    }

    public void animMouthAtkFirst()
    {
        // Resets the head to 280 above the camera before the first mouth attack.
        placeBossAtStartPosition();

        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_MOUTH_ATK_FIRST_ANIM);

        // When the first mouth attack ends, the head switches to eldemex idle and jumps to the
        // camera's centre.
        boss.renderComponent.animView.addEndCallback(new Callback(this.animEldemexIdleAfterFirst));

        rotationGoto = 0;
        // Only the x target is set here; y keeps whatever value it already had.
        logicGoto.gotoPos.x = CameraFlash.mainCamera.px;
    }


    public void animEldemexIdleAfterFirst()
    {
        // Snaps the head straight to the camera centre instead of easing it there.
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_IDLE_ANIM);

        boss.px = CameraFlash.mainCamera.px;
        boss.py = CameraFlash.mainCamera.py;
        boss.refresh();
    }

    public void animMouthAtk()
    {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_MOUTH_ATK_ANIM);

        rotationGoto = 0;
        logicGoto.gotoPos.x = CameraFlash.mainCamera.px;
    }

    /// <summary>
    /// Frame callback from animTransform; it shakes the boss with a force of 15 on both axes.
    /// </summary>
    private void shakeABit()
    {
        EffectShake.addToActor(boss, 15, 15);
    }

    public MovieClip cryLoopMc
    {
        get
        {
            // Looks up the child named cryLoopMc inside the current animation. The casts expect
            // the anim to be a container and the child to be a clip, which is why callers check
            // isValidAnim first.
            return ((MovieClip)((DisplayObjectContainer)boss.renderComponent.animView.anim).getChildByName("cryLoopMc"));
        }
    }

    public void stopCrying()
    {
        // Only clears the flag; checkToStopCrying then stops the tears one by one during later
        // updates.
        isCrying = false;
    }

    public void animToOutro()
    {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_OUTRO_ANIM);
        boss.renderComponent.animView.isLooping = false;
    }

    public void animMouthOutro()
    {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_OUTRO_MOUTH_ANIM);
    }

    public void animMouthOutroLast()
    {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_OUTRO_MOUTH_LAST_ANIM);
    }

   public void animEldemexToOrganic()
    {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_TO_ORGANIC_ANIM);
        boss.renderComponent.animView.addEndCallback(new Callback(onEndIntroEldemexToOrganic));
        // Shows the background as the change to organic starts; the end callback later sets the
        // idle pose and the eldemex start position.
        boss.logicBackground.showBackGround();
    }

    public void startIntro()
    {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_INTRO_ANIM);
        boss.renderComponent.animView.addEndCallback(new Callback(onEndIntro));
    }

    public void startIntroTillItsOver()
    {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_INTRO_TILLITS_OVER_ANIM);
        // Moves the view into the back effects container for this intro; onEndIntroTillITsOver
        // raises it to the top when the intro ends.
        boss.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.backFxVisual);
        boss.renderComponent.animView.addEndCallback(new Callback(onEndIntroTillITsOver));
        boss.renderComponent.animView.isLooping = false;
        boss.logicBackground.createForegroundTillItsOver();

        // Places the head at the eldemex start, centred on the camera's px and 200 above its py
        // (minus 280, then plus 80).
        placeBossAtStartPositionEldemex();

    }

    private void onEndIntro()
    {
        // After the intro, the foreground plays its own intro, the head loops the crying animation
        // and the tears are scheduled. randomTear works here because the crying animation is now
        // active.
        boss.logicBackground.fxForeground.animIntro();
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_CRYING_ANIM);
        randomTear();
    }

    private void onEndIntroTillITsOver()
    {
        boss.logicBackground.fxForegroundTillItsOver.animIntro();
        boss.renderComponent.animView.sendToTop();
    }

    private void onEndIntroEldemexToOrganic()
    {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_IDLE_ANIM);
        placeBossAtStartPositionEldemex();
        boss.logicBackground.fxForeground.animIntro();
        boss.renderComponent.animView.sendToTop();
    }

    public void startRebound()
    {
        logicRebounds.enabled = true;
        // Sets an initial drift of 3 on x and 0.5 on y, which goFaster scales. The rotation resets
        // and logicGoto is turned off, so only physics and the rebounds move the head.
        boss.physicComponent.vx = 3;
        boss.physicComponent.vy = 0.5f;
        rotationGoto = 0;
        logicGoto.enabled = false;
    }

    public void goFaster()
    {
        // Each call multiplies the speed by 1.5: a vx of 3 becomes 4.5, then 6.75.
        boss.physicComponent.vx *= 1.5f;
        boss.physicComponent.vy *= 1.5f;
    }


    public void gotoEnd()
    {

        // Physics is off, so logicGoto alone eases the head toward (0, -100) at 0.01 on each axis.
        boss.physicComponent.enabled = false;


        logicGoto.gotoPos.x = 0;
        logicGoto.gotoPos.y = -100;
        logicGoto.enabled = true;
        logicGoto.ease.x = 0.01f;
        logicGoto.ease.y = 0.01f;

        // DEAD

        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_DYING);
        boss.renderComponent.animView.isLooping = true;

        // dying tear
        for (int i = 0; i < ((DisplayObjectContainer)boss.renderComponent.animView.anim).numChildren; i++)
        {
            DisplayObject tear = ((DisplayObjectContainer)boss.renderComponent.animView.anim).getChildAt(i);

            EffectShakeConstantUI.addToActorConstant(boss, tear, 15, 15);
        }

        LogicThrowShitAllOverFinalBoss2 throwShit = new LogicThrowShitAllOverFinalBoss2();
        boss.addComponent(throwShit);

        // Adds the dying glow in the back effects container, a constant camera shake of 35, a
        // white flash of 60 and a boom sound.
        RenderComponent.addToActorAndRemoveOnEnd(boss, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_FINAL_BOSS2_GLOWDYING);

        EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 35, 35);
        EffectFlashColor.create(0xFFFFFF, 60);

        JukeBox.playSound(ModelSoundEnum.ID_SFX_BASS_BOOM);
    }

    public ModelFlashAnimation getHitAnimAccordingToBossPhase()
    {
        // Phases 1 to 3 each pick their own hit animation; any other phase falls back to the
        // phase-1 animation.
        if (boss.phase == 1)
        {
              return (ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT);
        }
        else if (boss.phase == 2)
        {
              return (ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT_2);
        }
        else if (boss.phase == 3)
        {
              return (ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT_3);
        }
        return (ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_HIT);
    }

    public ModelFlashAnimation getMunchAnimAccordingToBossPhase()
    {
        // Uses the same phase mapping as the hit animations, with phase 1 as the fallback.
        if (boss.phase == 1)
        {
              return (ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_MUNCH_ANIM);
        }
        else if (boss.phase == 2)
        {
              return (ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_MUNCH_2);
        }
        else if (boss.phase == 3)
        {
            return (ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_MUNCH_3);
        }

        return (ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_MUNCH_ANIM);
    }


    public void lastPhaseIntro()
    {
 
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        // Plays the last-phase intro followed by the idle. Physics and rebounds stop while the
        // head eases to (0, 0).
        boss.renderComponent.setAnimToAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_INTRO, ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_IDLE);
        boss.renderComponent.animView.isLooping = false;

        boss.physicComponent.enabled = false ;
        logicRebounds.enabled = false;
        // Lowers the top of the rebound area by 120 for the last phase; each call adds another
        // 120.
        logicRebounds.bounds.y += 120;

        logicGoto.gotoPos.x = 0;
        logicGoto.gotoPos.y = 0;
        logicGoto.enabled = true;
        logicGoto.ease.x = 0.01f;
        logicGoto.ease.y = 0.01f;
        rotationGoto = 0;
    }

    public void lastAtk()
    {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_ATK);
        boss.physicComponent.enabled = false;
         boss.renderComponent.animView.addEndCallback(new Callback(afterAtk));
        // The shockwave fires on frame 60, or on the first frame after it. When the attack ends,
        // afterAtk brings back the idle, physics and rebounds.
        boss.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(onShockwave) ,60);
    }

    private void onShockwave()
    {
        BombShockwaveGroup group = new BombShockwaveGroup();
        group.syncWithMusic(ModelSpawnEnum.BOMB_SHOCKWAVE_GROUP, boss);
        group.px = boss.px;
        // Places the wave group at the boss's x, 50 above the bottom of the camera view, facing
        // down.
        group.py = CameraFlash.mainCamera.boundsFOV.bottom - 50;
        group.skipWarningTime();
        group.modelSide = ModelSideEnum.DOWN;
        // Moves the group's timeline by -100 and sets its outro to 750, after skipWarningTime
        // above has dropped its warning.
        group.metaSpawn.getTimeline().addTime(-100);
        group.metaSpawn.getTimeline().setOutro(750);

        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50);
    }

    private void afterAtk()
    {
        boss.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_HEAD_ELDEMEX_LAST_PHASE_IDLE);
        boss.physicComponent.enabled = true;
        // With logicGoto off, physics and the rebounds alone move the head again.
        logicGoto.enabled = false;
        logicRebounds.enabled = true;
    }
}
