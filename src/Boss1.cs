/*
 * Runs a boss enemy whose behaviour is chosen by text messages: receiveMessage splits each message
 * on "_", and the first token picks an ear shot, an animation change, an attack or a spawn.
 * Animation frame and end callbacks chain the phases. For example, AnimToIdle leads to
 * onEndIntroToIdle, which plays the landing with arm growth, ground punches and a shockwave, then
 * hands over to the looping startAttackDown. Attack helpers spawn Square debris, shockwave bars
 * and Boss1Arm spawns at offsets from the boss position. update turns the rotateSpeed tween into
 * the EffectRotate radii. Random values come from randomFromMetaSpawn with a distinct index per
 * roll.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class Boss1 : Enemy
{
    /// <summary>
    /// Each access looks up the child by name in whatever anim is current, so the constructor reads
    /// it right after setting the intro anim.
    /// </summary>
    public DisplayObject ear1Mc
    {
        get
        {
            return (renderComponent.animView.anim as DisplayObjectContainer).getChildByName("ear1");
        }
    }
    public DisplayObject ear2Mc
    {
        get
        {
            return (renderComponent.animView.anim as DisplayObjectContainer).getChildByName("ear2");
        }
    }

    /// <summary>
    /// Counts shots fired by fireFromEar; its parity picks which ear fires next.
    /// </summary>
    private int numShot;

    private RotateEarComponent ear1;
    private RotateEarComponent ear2;

    private EffectRotate rotate;
    private TweenNumberComponent rotateSpeed;

    /// <summary>
    /// Reused buffer that drawDangerZone empties and refills on every call.
    /// </summary>
    private VectorFlash<ActorComponent> listOfChagingBeam = new VectorFlash<ActorComponent>();

    /// <summary>
    /// Collision based on the visual children, used instead of circleColComponent, which the
    /// constructor disables. The Ending message removes this component from the actor.
    /// </summary>
    private LogicDoCollisionWithRenderChild doCollisionBasedOnVisual;

    /// <summary>
    /// Raised before each Beam so every charging beam draws its position from a different random
    /// index.
    /// </summary>
    private int chargingBeamNum = 0;

    /// <summary>
    /// Each explosion uses four consecutive random indices starting at explosionNum * 4, so
    /// consecutive explosions never share rolls.
    /// </summary>
    private int explosionNum = 0;

    public Boss1():base()
    {
        // The intro plays once. Frame 101 shows the ears and stops, and frames 255 and 290 also
        // stop, so the intro only moves forward when a Play message jumps to another frame.
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_INTRO_ANIM);
        renderComponent.animView.isLooping = false;
        renderComponent.animView.addCallbackOnFrame(new Callback(showEar), 101);
        renderComponent.animView.addCallbackOnFrameRepeat(new Callback(stopAnim), 255, true);
        renderComponent.animView.addCallbackOnFrameRepeat(new Callback(stopAnim), 290, true);

      
        // Both ears are built from children of the intro anim. They start at -135 and -45 and stay
        // hidden until the frame-101 callback. EarInit restores the same angles later.
        ear1 = RotateEarComponent.addToActor(this, ear1Mc);
        ear2 = RotateEarComponent.addToActor(this, ear2Mc);
        ear1.rotation = -135;
        ear2.rotation = -45;
        ear1.show(false);
        ear2.show(false);

        // update multiplies rotateSpeed.value by 200 and 100 to get the EffectRotate distances. At
        // the target value 2 this gives 400 by 200, and at the starting value 0 it gives no
        // offset.
        rotate = EffectRotate.addToActorAdvanced(this, 0, 0, 1, 1);
        rotateSpeed = TweenNumberComponent.addToActor(this);
        rotateSpeed.ease = 0;
        rotateSpeed.value = 0;
        rotateSpeed.gotoValue = 2;

        // Clears other boss-related enemies from the manager before this boss starts.
        Boss1Eye.addToActor(this);
        Boss1.destroyOtherBoss1();
        GameScene.instance.enemyManager.destroyAll(typeof(Boss1Spin));
		GameScene.instance.enemyManager.destroyAll(typeof(Boss1HeadEldemex));

        // Switches from circle collision to the visual-child collision.
        doCollisionBasedOnVisual = LogicDoCollisionWithRenderChild.addToActor(this);
        doCollisionBasedOnVisual.enabled = true;
        circleColComponent.enabled = false;

        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        // Despite the override's name, this places the boss on the main camera's current position
        // with no random roll.
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
    }

    public static void destroyOtherBoss1()
    {
        // Collects every Boss1 the enemy manager holds. Only when there are more than one is the
        // first listed instance destroyed, so each call removes at most one.
        VectorFlash<Actor> all = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(Boss1), new VectorFlash<Actor>());
        if (all.Length > 1)
        {
            Boss1 toDestroy = all[0] as Boss1;
            toDestroy.destroy();
        }
    }

    public override void update()
    {
        base.update();
        // Recomputed every update, so easing rotateSpeed (Move, LittleBoom) smoothly grows or
        // shrinks the orbit.
        rotate.xDistance = rotateSpeed.value * 200;
        rotate.yDistance = rotateSpeed.value * 100;
    }

    /// <summary>
    /// Frame-101 callback of the intro: reveals both ears and pauses the animation there.
    /// </summary>
    private void showEar()
    {
        ear1.show(true);
        ear2.show(true);
        stopAnim();
    }

    private void stopAnim()
    {
        renderComponent.animView.stop();
    }

    /// <summary>
    /// The first call sets the left attack anim and registers the return to idle at its end. A
    /// repeat call while that anim is current only restarts it at frame 1, without registering
    /// another end callback.
    /// </summary>
    public void attack()
    {
        if (renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_1_LEFT_ATK_ANIM) == false)
        {
            renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_LEFT_ATK_ANIM);
            renderComponent.animView.addEndCallback(new Callback(gotoBackToIdle));
        }
        else
        {
            renderComponent.animView.gotoAndPlay(1);   
        }
    }

    /// <summary>
    /// Alternates ears: numShot 0 fires ear2, 1 fires ear1, 2 fires ear2, and so on.
    /// </summary>
    public void fireFromEar()
    {
        RotateEarComponent hEar = numShot % 2 == 0 ? ear2 : ear1;
        hEar.shoot();
        numShot++;
    }

    private void gotoBackToIdle()
    {
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_IDLE_ANIM);
    }

    /// <summary>
    /// Message format is "Command_arg". Only Play reads the second token, so "Play_120" jumps to
    /// frame 120. Visual collision is re-enabled on every message, and unknown commands only log a
    /// warning.
    /// </summary>
    public override void receiveMessage(string str)
    {
        doCollisionBasedOnVisual.enabled = true;
        VectorFlash<string> s = FlashUtils.mySplit(str, "_");
        switch (s[0])
        {
            case "EarShot":
                ear1.shoot();
                ear2.shoot();
                EffectScaleBackTo1.addToActor(this, 0.9f, 0.9f);
                EffectFadeOut.addToActor(this, 2, 0xFFFFFF);
                break;
            case "SwingEars":
                // Saves ear1's target speed, spins both ears at 15, and after a music-based wait
                // of 250 restores both ears to the saved value.
                float prevSpeed = ear1.speedGoto;
                setSpeedOfEars(15);
                TimerBasedOnMusic.addWaitCallbackToActor(this, new Callback<float>(setSpeedOfEars, prevSpeed), 250);
                break;
            case "Play":
                int frame = FlashUtils.myParseInt(s[1]);
                renderComponent.animView.gotoAndPlay(frame);
                break;
            case "EarSpeed":
                ear1.speedGoto = 3;
                ear2.speedGoto = 3;
                ear1.speedRotationEase = 0.01f;
                ear2.speedRotationEase = 0.01f;
                break;
            case "TripleShot":
                // Schedules shootFromBothEars four times, at waits 0, 100, 200 and 300.
                for (int i = 0; i < 4; i++)
                {
                    TimerBasedOnMusic.addWaitCallbackToActor(this, new Callback(shootFromBothEars), i * 100);
                }
                break;
            case "EarInit":
                ear1.rotation = -135;
                ear2.rotation = -45;
                setSpeedOfEars(0);
                doCollisionBasedOnVisual.enabled = true;
                break;
            case "Move":
                rotateSpeed.ease = 0.005f;
                rotateSpeed.gotoValue = 2;
                break;
            case "AnimToIdle":
                renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_INTRO_TO_IDLE_ANIM);
                renderComponent.animView.isLooping = false;
                renderComponent.animView.addEndCallback(new Callback(onEndIntroToIdle));
                // The boss is drawn full size while the timeline is under 60000 ms and half size
                // after that. onEndIntroToIdle sets the scale back to 1 when this anim ends.
                if (timeline.getTimeMs() < 60000)
                {
                    renderComponent.animView.scaleX = 1f;
                    renderComponent.animView.scaleY = 1f;
                }
                else
                {
                    renderComponent.animView.scaleX = 0.5f;
                    renderComponent.animView.scaleY = 0.5f;
                }
                renderComponent.animView.refresh();
                break;
            case "LittleBoom":
                // Jumps the anim to frame 270, shakes the boss, stops the rotation and eases
                // rotateSpeed toward 0, so update shrinks the orbit to nothing.
                renderComponent.animView.gotoAndPlay(270);
                EffectShake.addToActor(this, 30, 30);
                rotate.speedRotX = 0;
                rotate.speedRotY = 0;
                rotateSpeed.ease = 0.005f;
                rotateSpeed.gotoValue = 0;
                break;
            case "Beam":
                chargingBeamNum++;
                // The new beam's random value is drawn at index chargingBeamNum, e.g. 1 for the
                // first Beam message and 2 for the second.
                Boss1ChargingBeam.addToActor(this, MyMath.randomFromMetaSpawn(metaSpawn, chargingBeamNum));
                break;
            case "Idle":
                backToIdle();
                break;
            case "Idle2":
                renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_IDLE2_ANIM);
                renderComponent.animView.isLooping = true;
                break;
            case "StopDownAttack":
                renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_ATTACKDOWNTOIDLE_ANIM);
                renderComponent.animView.addEndCallback(new Callback(backToIdle));
                break;
            case "AttackUp":
                renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_ATTACKUP_ANIM);
                renderComponent.animView.addEndCallback(new Callback(backToIdle));
                // Three ground punches: one at frame 40 above the boss (0, -335) at angle 100, and
                // two at frame 62 on the right (537, 8) and on the left (-534, 8).
                renderComponent.animView.addCallbackOnFrame(new Callback<float, float, float>(punchGround, 0, -335, 100), 40);
                renderComponent.animView.addCallbackOnFrame(new Callback<float, float, float>(punchGround, 537, 8, 190), 62);
                renderComponent.animView.addCallbackOnFrame(new Callback<float, float, float>(punchGround, -534, 8, 10), 62);
                break;
            case "AttackDown":
                startAttackDown();
                break;
            case "ShootArm":
                shootArm();
                break;
            case "EyeShot":

                break;
            case "AttackUpAnim":
                renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_AROUNDTHEWORLD_ANIM);
                break;
            case "HeadBang":
                headBang();
                break;
            case "Ending":
                renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_ENDING_ANIM);
                // Frame 168 of the ending anim starts the explosion barrage, and the visual
                // collision component is removed from the actor.
                renderComponent.animView.addCallbackOnFrame(new Callback(lotsOfExplosion), 168);
                removeComponent(getComponent(typeof(LogicDoCollisionWithRenderChild)));
                break;
            case "QuickShootArm":
                // Moves the boss to the camera's starting position, then frame 110 of the anim
                // detaches an arm at offset (0, -92).
                px = CameraFlash.mainCamera.startingPos.x;
                py = CameraFlash.mainCamera.startingPos.y;
                renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_IDLE_TO_SHOOTARM_2_ANIM);
                renderComponent.animView.addCallbackOnFrameRepeat(new Callback<float, float>(detachArm, 0, -92), 110, false);
                renderComponent.animView.isLooping = false;
                break;
            default:
                Debug.Log("Boss1 WARNING, unkwown msg");
                break;
        }
    }

    private void headBang()
    {
        // Acts only while the idle anim is current: restarts it at frame 1 with a fade, a camera
        // kickback and a white flash at 0.25.
        if (renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_1_IDLE_ANIM))
        {
            renderComponent.animView.gotoAndPlay(1);
            EffectFadeOut.addToActorWithSpecificMc(this, renderComponent.animView.anim, 5);
             EffectKickBackElastic.addToActor(CameraFlash.mainCamera, 0, 20, 10);
              EffectFlashColor eFlash = EffectFlashColor.create(0xFFFFFF, 5);
              eFlash.prct = 0.25f;
        }

    }

    private void lotsOfExplosion()
    {

        // 100 iterations that each schedule explosion twice at wait 50 * i, giving 200 explosions
        // spread over waits 0 to 4950.
        for (int i = 0; i < 100; i++)
        {
            TimerBasedOnMusic.addWaitCallFctToActor(this, explosion, 50 * i);
            TimerBasedOnMusic.addWaitCallFctToActor(this, explosion, 50 * i);
        }
        // The camera shake keeps fade speed 1 until frame 455, where onEnd lowers it to 0.9.
        EffectShake shake = EffectShake.addToActor(CameraFlash.mainCamera, 30, 30);
        shake.speedFadeX = 1;
        shake.speedFadeY = 1;
        renderComponent.animView.addCallbackOnFrame(new Callback<EffectShake>(onEnd, shake), 455);
        EffectFlashColor eFlash = EffectFlashColor.create(0xFFFFFF, 60);

    }

    private void onEnd(EffectShake f)
    {
        f.speedFadeX = 0.9f;
        f.speedFadeY = 0.9f;
    }

    private void explosion()
    {
        // This local renderComponent hides the boss's own field; it is a one-off explosion visual
        // removed when its anim ends.
        RenderComponent renderComponent = RenderComponent.addToActorAndRemoveOnEnd(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.HERO_DASH_ANIM);
        int k = explosionNum * 4;
        explosionNum++;
        // Offset = roll * 100 - 50, plus or minus 100 from a second roll. For example, rolls 0.3
        // and 0.7 give 30 - 50 + 100 = 80.
        renderComponent.xVisualOffset = MyMath.randomFromMetaSpawn(metaSpawn, k) * 100 - 50 + ((MyMath.randomFromMetaSpawn(metaSpawn, k + 1) < 0.5) ? -100 : 100);
        renderComponent.yVisualOffset = MyMath.randomFromMetaSpawn(metaSpawn, k + 2) * 100 - 50 + ((MyMath.randomFromMetaSpawn(metaSpawn, k + 3) < 0.5) ? -100 : 100);
        renderComponent.animView.fps = 30;
    }

    private void backToIdle()
    {
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_IDLE_ANIM);
        renderComponent.animView.isLooping = true;
    }

    /// <summary>
    /// Position is relative to the boss, and velocity is the speed split along the angle by myCos
    /// and mySin. Aiming is disabled and no appear effect is shown.
    /// </summary>
    private Square createSquare(float x, float y, float angle, float speed)
    {
        Square s = Square.create();
        s.px = px + x;
        s.py = py + y;
        s.physicComponent.vx = MyMath.myCos(angle) * speed;
        s.physicComponent.vy = MyMath.mySin(angle) * speed;
        s.prctChanceToAim = 0;
        s.showAppearFx = false;
        return s;
    }

    private void growArm(float x, float y, float angle)
    {
        // 30 squares with up to ±15 position jitter, ±45 angle spread and speed roll * 30 + 15. A
        // roll of 0.5 gives speed 30 and gravity 30 / 60 = 0.5.
        for (int i = 0; i < 30; i++)
        {
            float speed = MyMath.randomFromMetaSpawn(metaSpawn, i * 4) * 30 + 15;
            Square s = createSquare(x + MyMath.randomFromMetaSpawn(metaSpawn, i) * 30 - 15, y + MyMath.randomFromMetaSpawn(metaSpawn, 2 * i) * 30 - 15, angle + MyMath.randomFromMetaSpawn(metaSpawn, 3 * i) * 90 - 45, speed);
            s.physicComponent.gravY = speed / 60f;
        }
        EffectFlashColor eFlash = EffectFlashColor.create(0xFFFFFF, 3);
        eFlash.prct = 0.5f;
        EffectShake.addToActor(CameraFlash.mainCamera, 15, 15);
    }


    private void punchGround(float x, float y, float angle)
    {
        // 45 squares with ±30 angle spread. The speed is truncated to an int for the velocity, but
        // gravity uses the unrounded speed / 30. Shadow and collision circle are removed, so this
        // debris is only visual.
        for (int i = 0; i < 45; i++)
        {
            float speed = MyMath.randomFromMetaSpawn(metaSpawn, 2 * i) * 30 + 15;
            Square s = createSquare(x + MyMath.randomFromMetaSpawn(metaSpawn, 3 * i) * 30 - 15, y + MyMath.randomFromMetaSpawn(metaSpawn, 4 * i) * 30 - 15, angle + MyMath.randomFromMetaSpawn(metaSpawn, 5 * i) * 60 - 30, (int)speed);
            s.physicComponent.gravY = speed / 30f;
            s.shadowRender.animShadowView.setAnim(ModelFlashAnimationEnum.NULL);
            s.removeComponent(s.getComponent(typeof(CollisionCircleComponent)));
        }
        EffectFlashColor eFlash = EffectFlashColor.create(0xFFFFFF, 3);
        eFlash.prct = 0.5f;
        EffectKickBackElastic.addToActor(CameraFlash.mainCamera, 0, 20, 10);
    }

    private void shockwaveLeft(float x, float y)
    {
        // Emits a bar before testing the bound, so at least one bar always appears. Starting at x
        // = left - 50, bars come at left - 50 and left - 150, then the loop stops. Each step moves
        // 100 left and 50 up and adds 50 to the wait.
        int delay = 0;
        bool keepGoing = true;
        while (keepGoing)
        {
            TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback<float, float>(shockwaveBar, x, y), delay);
            keepGoing = x > CameraFlash.mainCamera.boundsFOV.left - 100;
            x -= 100;
            y -= 50;
            delay += 50;
        }
    }
    private void shockwaveRight(float x, float y)
    {
        // Mirror of shockwaveLeft, moving right until x passes the right bound plus 100.
        int delay = 0;
        bool keepGoing = true;
        while (keepGoing)
        {
            TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback<float, float>(shockwaveBar, x, y), delay);
            keepGoing = x < CameraFlash.mainCamera.boundsFOV.right + 100;
            x += 100;
            y -= 50;
            delay += 50;
        }
    }
    private void shootArm()
    {
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_IDLE_TO_SHOOTARM_ANIM);
        // Frame 150 of the shoot-arm anim detaches an arm at offset (0, -92).
        renderComponent.animView.addCallbackOnFrameRepeat(new Callback<float, float>(detachArm, 0, -92), 150, false);
        renderComponent.animView.isLooping = false;
    }

    private void detachArm(float x, float y)
    {
        // The arm is synced with this boss's music and set to LEFT, which moves it to the right
        // edge. The boss-relative px and py written next override that. Its warning is skipped and
        // destroyed, so it appears with no warning cone.
        Boss1Arm spawn = new Boss1Arm();
        spawn.syncWithMusic(ModelSpawnEnum.BOSS_1_ARM, this);
        spawn.setSide(ModelSideEnum.LEFT);
        spawn.px = px + x;
        spawn.py = py + y;
        spawn.skipWarningTime();
        spawn.warning.destroy();
    }

    private void shockwaveBar(float x, float y)
    {
        BombShockwavePart spawn = new BombShockwavePart();
        spawn.syncWithMusic(ModelSpawnEnum.BOMB_SHOCKWAVE, this);
        spawn.logicSides.setOnBottom();
        spawn.px = x;
        spawn.py = y;
        spawn.skipWarningTime();
        // Moves the part's timeline back by 100 before refresh, so it starts at that earlier
        // point.
        spawn.metaSpawn.getTimeline().addTime(-100);
        spawn.refresh();
    }

    private void onEndIntroToIdle()
    {
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_LAND_ANIM);
        // Resets the scale to 1, undoing the 0.5 that AnimToIdle may have set.
        renderComponent.animView.setScale(1);
        renderComponent.animView.addCallbackOnFrame(new Callback<float, float, float>(growArm, -15, -60, -30), 6);
        renderComponent.animView.addCallbackOnFrame(new Callback<float, float, float>(growArm, -116, -57, 210), 35);
        renderComponent.animView.addCallbackOnFrame(new Callback<float, float, float>(punchGround, 203, 375, -80), 121);
        // px + 203 and py + 375 are evaluated now, so the shockwave starts from where the boss is
        // at registration, not where it is at frame 121.
        renderComponent.animView.addCallbackOnFrame(new Callback<float, float>(shockwaveRight, px + 203, py + 375), 121);

        // When the landing ends, the looping down attack takes over.
        renderComponent.animView.addEndCallback(new Callback(startAttackDown));
    }

    private void startAttackDown()
    {
        renderComponent.animView.setAnim(ModelFlashAnimationEnum.BOSS_1_ATTACKDOWN_ANIM);
        // The loop repeats a left punch at frame 4 and a right punch at frame 30, with matching
        // shockwaves at frames 2 and 30. Their start points are fixed from the boss position when
        // this runs.
        renderComponent.animView.addCallbackOnFrameRepeat(new Callback<float, float, float>(punchGround, -198, 375, -110), 4, true);
        renderComponent.animView.addCallbackOnFrameRepeat(new Callback<float, float, float>(punchGround, 203, 375, -80), 30, true);
        renderComponent.animView.addCallbackOnFrameRepeat(new Callback<float, float>(shockwaveLeft, px + -198, py + 375), 2, true);
        renderComponent.animView.addCallbackOnFrameRepeat(new Callback<float, float>(shockwaveRight, px + 203, py + 375), 30, true);
        renderComponent.animView.isLooping = true;
    }

    /// <summary>
    /// Writes both the target and the current rotation speed of each ear.
    /// </summary>
    private void setSpeedOfEars(float speed)
    {
        ear1.speedGoto = speed;
        ear1.speedRotation = speed;
        ear2.speedGoto = speed;
        ear2.speedRotation = speed;
    }
    private void shootFromBothEars()
    {
        ear1.tripleShot();
        ear2.tripleShot();
        EffectScaleBackTo1.addToActor(this, 0.5f, 0.5f);
        EffectFadeOut.addToActor(this, 5, 0xFFFFFF);
    }

    /// <summary>
    /// Returns ear1 only for id 1; any other id gives ear2.
    /// </summary>
    private RotateEarComponent getEarFromId(int id)
    {
        if (id == 1) return ear1;
        return ear2;
    }

    public static Boss1 create()
    {
        return new Boss1();
    }
    public override void drawDangerZone(DangerZone dangerZone)
    {
        base.drawDangerZone(dangerZone);
        // Empties the reused buffer, refills it with this actor's Boss1ChargingBeam components,
        // and lets each beam draw its own danger zone.
        while (listOfChagingBeam.Length > 0)
        {
            listOfChagingBeam.pop();
        }
        listOfChagingBeam = getComponentList(typeof(Boss1ChargingBeam), listOfChagingBeam);
        for (int i = 0; i < listOfChagingBeam.Length; i++)
        {
            Boss1ChargingBeam c = listOfChagingBeam[i] as Boss1ChargingBeam;
            c.drawDangerZone(dangerZone);
        }
    }
}
