/*
 * Drives the elevator boss. The constructor builds the intro animation held on frame 1, hooks
 * camera shakes, a scream shake, the map's fast scroll and its wall particles to fixed intro
 * frames, and starts a camera follow and an earthquake loop. startIntro plays the intro. At its
 * end the boss switches to a loop, the map starts climbing and an attack cycle begins. Each attack
 * picks at random among two laser animations and a rock ("ball") animation, never repeating the
 * previous one. After the seventh finished attack the map's end flag is set. Rewind and
 * AfterRewind must be called in that order to freeze the boss in its loop and then restart the
 * cycle.
 */
using System;
using System.Collections.Generic;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

    public class LogicMapCavern_Elevator_Boss : ActorComponent
    { 
        //MANAGER
        LogicCamFollowMovieClip logicCam;


        private LogicMapCavern_Elevator logicMap;

        public GameEffect bossEffect;

        private FlashAnimationView animView;

        //Shake
        private EffectShakeConstant shakeLaser;
        /// <summary>
        /// True only between frames 120 and 227 of a laser animation; while true, update checks the
        /// frame windows that hit elevator nodes.
        /// </summary>
        private bool isShaking =false;

        /// <summary>
        /// While true, update lowers the animation fps by 0.5 on each call; the constructor and
        /// AfterRewind set it back to false.
        /// </summary>
        private bool rewind = false;

        /// <summary>
        /// Starts at 0, so any attack may come first; 1 is the right laser, 2 the left laser and 3
        /// the ball attack, and setRandomAtk never picks the value already stored here.
        /// </summary>
        private int lastAtk;
        private int numAtk;
        const float INITIAL_BOSS_Y = 0f;
 
        //Effects
        private EffectShakeConstant effectShake;

        /// <summary>
        /// onEndAttack compares with "greater than", so the map ends when the seventh attack
        /// finishes.
        /// </summary>
        private int NUM_ATK_TO_COMPLETE=6;

        public LogicMapCavern_Elevator_Boss (LogicMapCavern_Elevator i_LogicMap)
        {
            this.logicMap = i_LogicMap;
    
            this.bossEffect = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_INTRO_ANIM, 0, 0);

            this.animView = this.bossEffect.renderComponent.animView;

            // Frame callbacks are registered on the map's actor against the intro clip, so they
            // fire only while that clip plays.
            LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(shake), 17, animView.anim);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(shake), 269, animView.anim);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(screamIn), 339, animView.anim);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(screamOut), 399, animView.anim);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(onJump), 440, animView.anim);
            LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(onLandOnWall), 538, animView.anim);
            animView.addEndCallback(new Callback(onEndIntro));
            
            // Holds the intro on its first frame until startIntro calls gotoAndPlay.
            this.animView.gotoAndStop(1);
            this.rewind = false;
            this.isShaking = false;

	        // camFollowMc is read from bossEffect's clip, so this must come after bossEffect is
	        // created.
	        this.logicCam = logicMap.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
	        this.logicCam.enabled = true;
            // Created disabled; startShakeLaser and stopShakeLaser only toggle it, and destroy
            // removes it.
            this.shakeLaser = EffectShakeConstant.addToActorConstant( CameraFlash.mainCamera, 30, 30);
            this.shakeLaser.enabled = false;

            // The earthquake loop starts at volume 0 and rises to 1 over 90 steps.
            JukeboxSfxComponent myMusic = JukeBox.playSound(ModelSoundEnum.SFX_HEX_EARTHQUAKE_LOOP,0);

            myMusic.fadeTo(1, 90);
        }

        private void onLandOnWall()
        {
            logicMap.logicParticle.enabled = true;
        }
 
        //Sync with CallBackFrame
        private void screamOut()
        {
            // Relies on screamIn (frame 339) having created effectShake before this runs at frame
            // 399.
            this.effectShake.destroyAndRemoveFromActor();
        }
        private void screamIn()
        {
            this.effectShake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 25, 0);
        }
        private void shake()
        {
            EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 25, 25);
        }

        public void startIntro()
        {
            this.animView.gotoAndPlay(1);
        }

        private void onJump()
        {
            logicMap.startScrollingfast();
        }

        private void onEndIntro()
        {
            // The switch to the loop animation must happen before waitXToNextAtk, because
            // startAtkAtEndOfAnim only proceeds while the loop plays.
            this.bossEffect.renderComponent.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_LOOP_ANIM);
            logicMap.startClimbing();
            this.logicCam.enabled = false;
            this.waitXToNextAtk();
        }
    
        public void waitXToNextAtk()
        {
            // After 30 steps on the boss effect, the next attack is hooked to the end of the
            // current loop cycle rather than started at once.
            CallbackWaitEffect.addWaitCallFctToActor(this.bossEffect, ()=>startAtkAtEndOfAnim(), 30);
        }

        public void startAtkAtEndOfAnim()
        {
            // If some other animation is playing when the wait ends, no end callback is added and
            // the cycle stops here.
            if (!this.bossEffect.renderComponent.isPlayingAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_LOOP_ANIM))
            {
                return;
            }
            this.bossEffect.renderComponent.animView.addEndCallback(new Callback(setRandomAtk));
        }
    
        private void setRandomAtk()
        {
            // Example: with lastAtk 1 and randVal 0.2, the laser branch is skipped, the second
            // test still holds and laser 2 runs. With lastAtk 3 and randVal 0.8, no branch matches
            // and the method draws again.
            float randVal = MathFlash.random();
            if (randVal< 0.33f)
            {//Laser 
                if (lastAtk != 1)
                {
                    lastAtk = 1;
                    SetLaserAttack();
                    return;
                }
            }

            if (randVal< 0.66f)
            {//Laser 2
                if (lastAtk != 2)
                {
                    lastAtk = 2;
                    SetLaserAttack2();
                    return;
                }
            }

           if (lastAtk != 3)
            {//Climb
                lastAtk = 3;
                SetClimbAttack();
                return;
            }

            //if failed
            setRandomAtk();

        }

        public void SetClimbAttack()
        {
            // Frame 105 drops the rocks through Attack. The end callback returns to the loop and
            // counts the attack.
            this.bossEffect.renderComponent.animView.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_ATTACK_BALL_ANIM);
            this.bossEffect.renderComponent.animView.addEndCallback(new Callback(onEndAttack));

	        this.bossEffect.renderComponent.animView.addCallbackOnFrame(new Callback(Attack), 105);
	        this.bossEffect.renderComponent.animView.addCallbackOnFrame(new Callback(resumeParticle), 170);
          
        }

        private void resumeParticle()
        {

        }

        public void SetLaserAttack()
        {
            this.bossEffect.renderComponent.animView.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_ATTACK_LASER_RIGHT_ANIM);
	        this.bossEffect.renderComponent.animView.addEndCallback(new Callback(onEndAttack));
            // Attack is being done in ::update to en sure that time range doesn't affect the Attack rate
	        this.bossEffect.renderComponent.animView.addCallbackOnFrame(new Callback(startShakeLaser), 120);
	        this.bossEffect.renderComponent.animView.addCallbackOnFrame(new Callback(stopShakeLaser), 227);
        }
        public void SetLaserAttack2()
        {
            this.bossEffect.renderComponent.animView.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_ATTACK_LASER_LEFT_ANIM);
	        this.bossEffect.renderComponent.animView.addEndCallback(new Callback(onEndAttack));
            // Attack is being done in ::update to en sure that time range doesn't affect the Attack rate
	        this.bossEffect.renderComponent.animView.addCallbackOnFrame(new Callback(startShakeLaser), 120);
	        this.bossEffect.renderComponent.animView.addCallbackOnFrame(new Callback(stopShakeLaser), 227);
        }
        
        private void startShakeLaser()
        {
            this.shakeLaser.enabled = true;
            this.isShaking = true;
        }

        private void stopShakeLaser()
        {
            this.shakeLaser.enabled = false;
            this.isShaking = false;
        }

        /// <summary>
        /// Frames 175 to 227 of the left laser animation only; for example frame 180 of the left
        /// laser hits node 1 but not node 2.
        /// </summary>
        private bool isAttackIsNode1()
        {
            int currFrame = this.bossEffect.renderComponent.animView.getCurrentFrame();
            if (currFrame >227)
            {
                return false;
            }
            if (currFrame < 175)
            {
                return false;
            }

            if (this.bossEffect.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_ATTACK_LASER_LEFT_ANIM))
            {
                return true;
            }
        
            return false;
        }

        /// <summary>
        /// Frames 193 to 227 of either laser, so node 2 is hit by both lasers, but only in the last
        /// part of the window.
        /// </summary>
        private bool isAttackIsNode2()
        {
            int currFrame = this.bossEffect.renderComponent.animView.getCurrentFrame();
            if (currFrame >227)
            {
                return false;
            }
            if (currFrame<193)
            {
                return false;
            }

            if (this.bossEffect.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_ATTACK_LASER_LEFT_ANIM))
            {
                return true;
            }

	        if (this.bossEffect.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_ATTACK_LASER_RIGHT_ANIM))
		     {
		        return true;
		     }

	        return false;
        }

        /// <summary>
        /// Frames 175 to 227 of the right laser only, mirroring node 1.
        /// </summary>
        private bool isAttackIsNode3()
        {
            int currFrame =  this.bossEffect.renderComponent.animView.getCurrentFrame();
	        if (currFrame >227)
	        {
		        return false;
	        }
	        if (currFrame<175)
	        {
		        return false;
	        }
	        if (this.bossEffect.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_ATTACK_LASER_RIGHT_ANIM))
	        {
		        return true;
	        }

	        return false;
        }

        private void onEndAttack()
        {
            this.bossEffect.renderComponent.animView.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_LOOP_ANIM);
	        // numAtk counts finished attacks of every kind; Rewind resets it to 0.
	        numAtk ++;
	        if (numAtk > NUM_ATK_TO_COMPLETE)
	        {
		        logicMap.end = true;
	        }
	        else
	        {
                float rand = MathFlash.random();
                if (rand < 0.5)
                {
                    this.setRandomAtk();
                }else
                {
                    this.setRandomAtk();
                }
            }
        }

        private void SmallShake()
        {
            EffectShake.addToActor(CameraFlash.mainCamera, 25, 25);
        }

        private void Attack()
        {
            EffectShake.addToActor(CameraFlash.mainCamera, 75, 75);
            logicMap.logicParticle.createWallBurst();

            // The chosen node is removed from the list before the second draw, so two different
            // nodes out of three get a rock and one is spared.
            List<MetaMapNode> nodeList = new List<MetaMapNode>();
	        nodeList.Add(logicMap.elevatorNode1);
	        nodeList.Add(logicMap.elevatorNode2);
            nodeList.Add(logicMap.elevatorNode3);

            int randNode = UnityEngine.Random.Range(0, nodeList.Count);
            MetaMapNode nodeRand = nodeList[randNode];
            nodeList.RemoveAt(randNode);
	        // The rock attack adds itself to the map's actor in its constructor, so the new object
	        // needs no reference kept here.
	        new LogicMapCavern_Elevator_RockAttack(logicMap, nodeRand);

	        randNode = UnityEngine.Random.Range(0, nodeList.Count);
            nodeRand = nodeList[randNode];
            nodeList.RemoveAt(randNode);
	        new LogicMapCavern_Elevator_RockAttack(logicMap, nodeRand);    
        }

        public override void destroy()
        {
            base.destroy();
            // Both fields are nulled after removal; update checks bossEffect for null so it stops
            // after destroy.
            if (this.bossEffect != null)
            {
                this.bossEffect.destroy();
                this.bossEffect = null;
            }
             if (this.shakeLaser != null)
            {
                this.shakeLaser.destroyAndRemoveFromActor();
                this.shakeLaser = null;
            }

        }

        public override void update()
        {
            base.update();

            if (this.bossEffect == null)
            {
                return;
            }
            // The 0.5 drop is applied on every update while rewind stays true, with no lower
            // bound.
            if (this.rewind)
            {
                this.bossEffect.renderComponent.animView.fps -=0.5f;
            }

            // Attack is called on each update inside the frame window, not once per laser; the hit
            // rate depends on the update rate.
            if (this.isShaking)
            {
                if (this.isAttackIsNode1())
                {
                    logicMap.Attack(logicMap.elevatorNode1);
                }
                if (this.isAttackIsNode2())
                {
                    logicMap.Attack(logicMap.elevatorNode2);
                }
                if (this.isAttackIsNode3())
                {
                    logicMap.Attack(logicMap.elevatorNode3);
                }
            }


        }

        /// <summary>
        /// Switches the boss clip and its children to frame-driven playback and forces the loop
        /// animation. It stops the laser shake so the hits in update stop as well.
        /// </summary>
        public void Rewind()
        {
	        //reset numAtk
	        numAtk = 0;

	        //Put everything not timeBased
	        stopShakeLaser();
            bossEffect.renderComponent.animView.timeBased = false;
            bossEffect.renderComponent.animView.controlChildrenTimeLineRecursively = true;

	        //Boss State LOOP
            bossEffect.renderComponent.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_LOOP_ANIM);
        }

        /// <summary>
        /// Undoes Rewind: restores time-based playback, turns callback checks on, resets py to
        /// INITIAL_BOSS_Y and restarts the attack cycle from the loop.
        /// </summary>
        public void AfterRewind()
        {
            rewind = false;

	        //Reset Boss Position
            bossEffect.py = INITIAL_BOSS_Y;

	        //Put everything back to Normal
            bossEffect.renderComponent.animView.timeBased = true;
            bossEffect.renderComponent.animView.controlChildrenTimeLineRecursively = false;
            bossEffect.renderComponent.animView.checkCallback = true;

	        //Boss State LOOP
            bossEffect.renderComponent.setAnim(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_ELEVATOR_BOSS_LOOP_ANIM);
        
	        //START ATTACK!
            this.waitXToNextAtk();

        }

        
        //MOVIE CLIPS
        public MovieClip camFollowMc
        {
            // Each getter looks the named child up again on every access instead of caching it;
            // the elevator sides are nested under elevatorMc.
            get { return (MovieClip)this.bossEffect.renderComponent.animView.anim.getChildByName("camFollowMc"); }
        }
        public MovieClip elevatorMc
        {
            get { return (MovieClip)this.bossEffect.renderComponent.animView.anim.getChildByName("elevatorMc"); }
        }
        public MovieClip leftMc
        {
            get { return (MovieClip)elevatorMc.getChildByName("leftMc"); }
        }
        public MovieClip centerMc
        {
            get { return (MovieClip)elevatorMc.getChildByName("centerMc"); }
        }
        public MovieClip rightMc
        {
            get { return (MovieClip)elevatorMc.getChildByName("rightMc"); }
        }
        public MovieClip rightParticleMc
        {
            get { return (MovieClip)this.bossEffect.renderComponent.animView.anim.getChildByName("rightParticleMc"); }
        }
        public MovieClip leftParticleMc
        {
            get { return (MovieClip)this.bossEffect.renderComponent.animView.anim.getChildByName("leftParticleMc"); }
        }
    }
