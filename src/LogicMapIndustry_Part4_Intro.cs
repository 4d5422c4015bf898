/*
 * Runs the opening cutscene for this map and then hands control back to the player. The
 * constructor checks hasToPlayIntro: if it returns false, only checkToPlayMusic runs. If it
 * returns true, player input and the map camera are switched off and the three gates are opened at
 * once. The tunnel animation is then played, and each stage starts the next through
 * callbackOnReach, frame callbacks and timed waits. The chain goes closeDoors, lastDoorClosed,
 * panUp, wait3SecAndComeBack, panDown, onPanDownComplete, FadeInComplete and ShowFriendAndHelico.
 * One LogicCamFollowMovieClip serves every shot; each stage points its visual at a different
 * "camFollowMc" child clip.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;

public class LogicMapIndustry_Part4_Intro : ActorComponent {

	/// <summary>
	/// Owning map logic. Its actor hosts every component added here, and its camera, music, gate
	/// and switch objects are toggled by the cutscene.
	/// </summary>
	LogicMapIndustry_Part4 logicMap;

    /// <summary>
    /// Starts with target frame 1 and only advances once the intro branch sets frame 225 (or
    /// ActivateLightning sets the last frame).
    /// </summary>
    LogicGotoFrame logicFrame_PlantUpTunnel;
    public LogicGotoFrame logicFrame_GroupArrive;

    /// <summary>
    /// A single follower is reused for all shots by swapping its visual; it is enabled only while a
    /// shot is running.
    /// </summary>
    LogicCamFollowMovieClip logicCam;
	EffectShakeConstant effectShakeConstant;

	/// <summary>
	/// Created only in the intro branch and stays null otherwise, which is why mcCam_LastBossGuitar
	/// checks for null.
	/// </summary>
	GameEffect fxBossGuitar;
    bool fadeThunderLoop;

    LogicGotoFrame logicGotoLastBoss;
	FxThunderLoop fxThunder;
	/// <summary>
	/// Created lazily by the first setShake call and then retuned by the later calls.
	/// </summary>
	EffectShakeConstant effectShake;
    /// <summary>
    /// Alarm loop attached to fxBossGuitar. It fades in here and is faded out in lastDoorClosed.
    /// </summary>
    JukeboxSfxComponent sfxAlarm;

    public LogicMapIndustry_Part4_Intro(LogicMapIndustry_Part4 i_LogicMapIndustry_Part4, MovieClip i_Anim_PlantUpTunnel, MovieClip i_Anim_GroupArrive) {
        this.logicMap = i_LogicMapIndustry_Part4;
        this.logicMap.actor.addComponent(this);

        logicFrame_PlantUpTunnel = new LogicGotoFrame(1, i_Anim_PlantUpTunnel);
        logicMap.actor.addComponent(logicFrame_PlantUpTunnel);

		// mcCam_PlantUpFollow reads from logicFrame_PlantUpTunnel, so this must come after that
		// clip's LogicGotoFrame is created.
		logicCam = new LogicCamFollowMovieClip(mcCam_PlantUpFollow);
        logicMap.actor.addComponent(logicCam);
        logicCam.enabled = false;


        logicFrame_GroupArrive = new LogicGotoFrame(1, i_Anim_GroupArrive);
        logicMap.actor.addComponent(logicFrame_GroupArrive);
        logicFrame_GroupArrive.invisibleOnLastFrame = true;


        fadeThunderLoop = false;

        if (hasToPlayIntro()) {

            logicMap.logicCamBreath.setForIntenseMoment();

			// The boss clip is held on frame 1 until panUp gives logicGotoLastBoss a target frame.
			fxBossGuitar = GameEffect.createFx(logicMap.bossGuitarContainerMc, ModelFlashAnimationEnum.FX_INDUSTRY_PART4_BOSS, 0, 0);
			fxBossGuitar.renderComponent.animView.gotoAndStop(1);


            sfxAlarm = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_INDUSTRY_ALARM_INTRUDER, fxBossGuitar, true);
			// Volume is set to 0 and then faded to 1 over 120, so the alarm ramps in instead of
			// starting at full level.
			sfxAlarm.sfxView.volume = 0;
			sfxAlarm.fadeTo(1,120);

			logicGotoLastBoss = new LogicGotoFrame(1, fxBossGuitar.renderComponent.animView.anim);
			fxBossGuitar.addComponent(logicGotoLastBoss);

			// Input, navigation and the hero sprite are switched off here; ShowFriendAndHelico
			// turns these same pieces back on.
			logicMap.actorMapLogic.controlFromMap.enabled = false;
			logicMap.logicNavigateInMap.enabled = false;
			logicMap.actorMapLogic.heroCursor.heroRenderer.Show(false);

			logicCam.visual = mcCam_PlantUpFollow;
			logicCam.enabled = true;
			// Easing is set to 1 and quickGoto is called so the map follow camera is snapped in
			// place before it and cameraLogic are disabled. This leaves logicCam as the only
			// camera driver.
			logicMap.actorMapLogic.cameraLogic.follow.easeX = 1f;
			logicMap.actorMapLogic.cameraLogic.follow.easeY = 1f;
			logicMap.actorMapLogic.cameraLogic.follow.quickGoto();
			logicMap.actorMapLogic.cameraLogic.follow.enabled = false;

			logicMap.actorMapLogic.cameraLogic.enabled = false;
			logicMap.logicCamStatic.enabled = false;

            // All three gates start open so that closeDoors can close them on screen.
            i_LogicMapIndustry_Part4.gateManager.InstantOpen(0);
            i_LogicMapIndustry_Part4.gateManager.InstantOpen(1);
            i_LogicMapIndustry_Part4.gateManager.InstantOpen(2);

            // Reaching frame 225 of the tunnel clip fires closeDoors. The sound cues below trigger
            // at frames 82 to 156 of that same clip.
            logicFrame_PlantUpTunnel.frame = 225;
			logicFrame_PlantUpTunnel.callbackOnReach = new Callback(closeDoors);
			LogicCallbackOnFrame.addSoundCallback(fxBossGuitar, ModelSoundEnum.SFX_HEX_INDUSTRY_PART1_CONSTRUCTION, 82, logicFrame_PlantUpTunnel.visualMc);
			LogicCallbackOnFrame.addSoundCallback(fxBossGuitar, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_VACUUM, 102, logicFrame_PlantUpTunnel.visualMc);
			LogicCallbackOnFrame.addSoundCallback(fxBossGuitar, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_VACUUM, 123, logicFrame_PlantUpTunnel.visualMc);
			LogicCallbackOnFrame.addSoundCallback(fxBossGuitar, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_VACUUM, 136, logicFrame_PlantUpTunnel.visualMc);
			LogicCallbackOnFrame.addSoundCallback(fxBossGuitar, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_VACUUM, 156, logicFrame_PlantUpTunnel.visualMc);
		} else {
            checkToPlayMusic();
        }
    }
    /// <summary>
    /// Fades the map music in only when logicGoodbye.hasToPlayGoodbye() is true; otherwise the
    /// music is left untouched.
    /// </summary>
    void checkToPlayMusic() {
		if (!logicMap.logicGoodbye.hasToPlayGoodbye()) {
            return;
		}
        logicMap.logicMusic.fadeIn();
    }

    void closeDoors() {
		// A constant 5x5 camera shake runs until lastDoorClosed. The waits then fire as follows:
		// at 25 the close sound and gate 0, at 50 gate 1, at 75 gate 2, and at 125 lastDoorClosed,
		// which is 50 after the third gate.
		effectShakeConstant = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 5, 5);


		CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback(PlayAllGateCloseSound), 25);
		CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback<int>(CloseGate, 0), 25);
		CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback<int>(CloseGate, 1), 50);
		CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback<int>(CloseGate, 2), 75);
		CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback(lastDoorClosed), 125);
    }
    void PlayAllGateCloseSound() {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_INDUSTRY_DOOR_CLOSE);
    }
	/// <summary>
	/// Swaps the constant shake for a single 30x30 shake, fades the alarm out over 15 and the music
	/// in, and starts panUp after 60.
	/// </summary>
	void lastDoorClosed() {
        sfxAlarm.fadeToDestroy(15);


		logicMap.logicCamBreath.setForNormal();

		effectShakeConstant.destroyAndRemoveFromActor();
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 30, 30);


        logicMap.logicMusic.fadeIn();


		CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback(panUp), 60);
	}
	void panUp() {
		// Retargets the camera to the boss clip. Its shake ramps from 5 at frame 60 to 10 at frame
		// 150, then drops to 0 at frame 325. Reaching frame 380 starts wait3SecAndComeBack.
		logicCam.visual = mcCam_LastBossGuitar;

		LogicCallbackOnFrame.addSoundCallback(fxBossGuitar, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_TOWER_FAST, 11, logicGotoLastBoss.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(fxBossGuitar, new Callback<int>(setShake,5), 60, fxBossGuitar.renderComponent.animView.anim);
		LogicCallbackOnFrame.addCallbackOnFrame(fxBossGuitar, new Callback<int>(setShake,7), 100, fxBossGuitar.renderComponent.animView.anim);
		LogicCallbackOnFrame.addCallbackOnFrame(fxBossGuitar, new Callback<int>(setShake,10), 150, fxBossGuitar.renderComponent.animView.anim);
		LogicCallbackOnFrame.addCallbackOnFrame(fxBossGuitar, new Callback<int>(setShake,5), 200, fxBossGuitar.renderComponent.animView.anim);
		LogicCallbackOnFrame.addCallbackOnFrame(fxBossGuitar, new Callback<int>(setShake,2), 250, fxBossGuitar.renderComponent.animView.anim);
		LogicCallbackOnFrame.addCallbackOnFrame(fxBossGuitar, new Callback<int>(setShake,1), 275, fxBossGuitar.renderComponent.animView.anim);
		LogicCallbackOnFrame.addCallbackOnFrame(fxBossGuitar, new Callback<int>(setShake,0), 325, fxBossGuitar.renderComponent.animView.anim);

		logicGotoLastBoss.frame = 380;
		logicGotoLastBoss.callbackOnReach = new Callback(wait3SecAndComeBack);
    }

	/// <summary>
	/// The first call creates the shake at the given force and later calls only change its force. A
	/// force of 0 sets the force and then removes the effect.
	/// </summary>
	void setShake(int force) {
		if (effectShake == null) {
			effectShake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, force, force);
		}
		effectShake.shakeForceX = force;
		effectShake.shakeForceY = force;
		if (force == 0) {
			effectShake.destroyAndRemoveFromActor();
		}
	}
	void wait3SecAndComeBack() {
		fxThunder = FxThunderLoop.createForTower();
		// panDown is scheduled through CallbackTimerEffect with 4000, not through the
		// CallbackWaitEffect used by the other steps.
		CallbackTimerEffect.addWaitCallFctToActor(logicMap.actor, panDown, 4000, true);
	}
	void panDown() {
		// Jumps the boss clip to its last frame and starts a 120-long flash fade, whose callback
		// is onPanDownComplete.
		logicGotoLastBoss.setFrameToLast();
		EffectFlashColorFadeIn.create(0, 120, new Callback(onPanDownComplete));
	}
	void onPanDownComplete() {
		// The camera is cleared before fxBossGuitar is destroyed, because it was following a child
		// of that effect.
		logicCam.enabled = false;
		logicCam.visual = null;

		fxBossGuitar.destroy();
		fxThunder.destroy();

		FadeInComplete();
	}



    /// <summary>
    /// Retargets the tunnel clip to its last frame so that EndIntro runs on arrival, replacing the
    /// closeDoors callback.
    /// </summary>
    void ActivateLightning() {
        logicFrame_PlantUpTunnel.frame = logicFrame_PlantUpTunnel.visualMc.totalFrames;
        logicFrame_PlantUpTunnel.callbackOnReach = new Callback(EndIntro);
    }

    /// <summary>
    /// Returns true only if none of the three checkpoints is completed or last entered. For
    /// example, if part 2 was the last one entered, the result is false and the map skips the
    /// cutscene.
    /// </summary>
    public bool hasToPlayIntro () {
        MetaSongProgress metaSongPart1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_1);
        MetaSongProgress metaSongPart2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_2);
        MetaSongProgress metaSongPart3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_3);

        if (metaSongPart1.isCompleted()) {
            return false;
        }
        if (metaSongPart1.isLastEntered()) {
            return false;
        }
        if (metaSongPart2.isCompleted()) {
            return false;
        }
        if (metaSongPart2.isLastEntered()) {
            return false;
        }
        if (metaSongPart3.isCompleted()) {
            return false;
        }
        if (metaSongPart3.isLastEntered()) {
            return false;
        }
        return true;
    }

    void CloseGate(int pGate) {
        logicMap.gateManager.Close(pGate);
    }
    void EndIntro() {
        CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback(FadeInComplete), 150);
    }
    void AfterWait() {
        EffectFlashColorFadeIn.create(0, 60, new Callback(FadeInComplete));
    }
    /// <summary>
    /// Both onPanDownComplete and the EndIntro or AfterWait delays end here. This step starts the
    /// group-arrival shot with the map camera snapped first.
    /// </summary>
    void FadeInComplete() {
        EffectFlashColor.create(0, 120);

        logicMap.logicCamBreath.startBreath();

        logicMap.actorMapLogic.cameraLogic.follow.quickGoto();
        logicCam.enabled = true;
        logicCam.visual = mcCam_GroupArriveFollow;
        fadeThunderLoop = true;

        // The target is totalFrames-1, so ShowFriendAndHelico fires one frame early and then
        // releases the final frame. For example, a 500-frame clip stops at 499 and then moves to
        // 500.
        logicFrame_GroupArrive.frame = logicFrame_GroupArrive.visualMc.totalFrames-1;
        logicFrame_GroupArrive.callbackOnReach = new Callback(ShowFriendAndHelico);
        // Lowers the music at frame 120 of the group clip; ShowFriendAndHelico restores it.
        LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(logicMap.logicMusic.fadeVolumeForCutscene), 120, logicFrame_GroupArrive.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_FRIEND_EARS_FALL,187, logicFrame_GroupArrive.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMap.actor, ModelSoundEnum.SFX_HEX_GENERIC_PRINOMEX_FLIP_2, 345, logicFrame_GroupArrive.visualMc);
        LogicCallbackOnFrame.addSoundCallback(logicMap.actor, ModelSoundEnum.SFX_HEX_PLAYER_BOUNCES_BIG, 405, logicFrame_GroupArrive.visualMc);
    }
    /// <summary>
    /// Undoes every switch-off made in the constructor, restores the music volume and reveals the
    /// friend and helicopter.
    /// </summary>
    void ShowFriendAndHelico() {

        logicCam.enabled = false;

        logicFrame_GroupArrive.frame = logicFrame_GroupArrive.visualMc.totalFrames;

        logicMap.actorMapLogic.controlFromMap.enabled = true;
        logicMap.logicNavigateInMap.enabled = true;
        logicMap.actorMapLogic.heroCursor.heroRenderer.Show(true);
        logicMap.logicCamStatic.enabled = true;
        logicMap.actorMapLogic.cameraLogic.enabled = true;
        logicMap.actorMapLogic.cameraLogic.follow.enabled = true;

        logicMap.logicMusic.fadeVolumeBackToNormal();
        logicMap.friendSwitch.ShowFriend();
        logicMap.helicoSwitch.ShowHelico();
    }

    MovieClip mcCam_PlantUpFollow {
        get {
            return (MovieClip)logicFrame_PlantUpTunnel.visualMc.getChildByName("camFollowMc");
        }
    }
	/// <summary>
	/// Returns null when the effect was never created or has already been destroyed, so panUp only
	/// gets a live clip.
	/// </summary>
	MovieClip mcCam_LastBossGuitar {
        get {
			if (fxBossGuitar == null) {
				return null;
			}
			if (fxBossGuitar.destroyed) {
				return null;
			}
			return (MovieClip)fxBossGuitar.renderComponent.animView.anim.getChildByName("camFollowMc");
        }
    }
    MovieClip mcCam_GroupArriveFollow {
        get {
            return (MovieClip)logicFrame_GroupArrive.visualMc.getChildByName("camFollowMc");
        }
    }

}
