/*
 * Drives the gate-opening cutscene and the one-time animation that builds the trail to the final
 * boss. The constructor disables linkToActivate, unless all three checkpoints are already
 * completed but not new; in that case the trail clip is shown on its last frame and the link is
 * enabled at once. OpenGate is the entry point: it stores its arguments, fades to a colour, and
 * continues through timed callbacks to open the gate. After the gate opens, CheckAfterGateOpen
 * either plays the trail construction with sound cues, ending in AfterTrail, or fades back to the
 * player. The constant shake and the earthquake loop are each guarded by a nullable field, so
 * repeated start or stop calls do not stack.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapIndustry_Part4_TrailToFinalBoss : ActorComponent {

	LogicMapIndustry_Part4 logicMap;

    LogicGotoFrame logicFrame_TrailToFinalBoss;
    /// <summary>
    /// Disabled in the constructor; only AfterTrail, or the already-completed case at construction,
    /// enables it.
    /// </summary>
    MetaMapLink linkToActivate;

    LogicCamFollowMovieClip logicCam;
    /// <summary>
    /// Stored by OpenGate and read later by OpenGateAfterFade; a second OpenGate call before then
    /// overwrites it.
    /// </summary>
    int gateToOpen;

    EffectShakeConstant effectShakeConstant;
    /// <summary>
    /// One-shot action supplied by OpenGate, cleared after it runs so a later fade does not repeat
    /// it.
    /// </summary>
    System.Action afterFadeIn;
    /// <summary>
    /// Non-null only while the earthquake loop plays; playSfxEarthquake and stopEarthQuake use this
    /// as their guard.
    /// </summary>
    JukeboxSfxComponent sfxEarthquakeLoop;

    public LogicMapIndustry_Part4_TrailToFinalBoss(LogicMapIndustry_Part4 i_LogicMapIndustry_Part4, MovieClip i_Anim_TrailToFinalBoss, MovieClip i_GateCamPos, MetaMapLink i_LinkToActivate) {
		logicMap = i_LogicMapIndustry_Part4;
        this.logicMap.actor.addComponent(this);

        logicFrame_TrailToFinalBoss = new LogicGotoFrame(1, i_Anim_TrailToFinalBoss);
        logicMap.actor.addComponent(logicFrame_TrailToFinalBoss);

        linkToActivate = i_LinkToActivate;
		linkToActivate.isEnabled = false;

		// camFollowMc reads from logicFrame_TrailToFinalBoss, so this must follow its creation.
		logicCam = new LogicCamFollowMovieClip(camFollowMc);
		logicMap.actor.addComponent(logicCam);
        logicCam.enabled = false;


		MetaSongProgress metaSongPart1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_1);
		MetaSongProgress metaSongPart2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_2);
		MetaSongProgress metaSongPart3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_3);

		// Uses isCompletedButNotNew. This branch therefore covers a return visit, where the trail
		// snaps to its end through quickGoto without animating.
		if (metaSongPart1.isCompletedButNotNew() && metaSongPart2.isCompletedButNotNew() && metaSongPart3.isCompletedButNotNew()) {
            logicFrame_TrailToFinalBoss.frame = logicFrame_TrailToFinalBoss.visualMc.totalFrames;
            logicFrame_TrailToFinalBoss.quickGoto();
			linkToActivate.isEnabled = true;
        }
    }

    /// <summary>
    /// The fade is 60 long. FadeInComplete, its callback, consumes afterFadeIn and gateToOpen.
    /// </summary>
    public void OpenGate (int pGate, System.Action i_AfterFadeIn) {
        this.afterFadeIn = i_AfterFadeIn;
        this.gateToOpen = pGate;
        EffectFlashColorFadeIn.create(0, 60,new Callback ( FadeInComplete));
	}
	/// <summary>
	/// The waits are measured from this call: at 60 the shake and earthquake start, at 120 the gate
	/// opens, and at 170 (60+90+20) the earthquake stops. The shake constant also ends at 170 (60
	/// plus the 110 set in shakeCamForGate).
	/// </summary>
	void FadeInComplete () {
        if (afterFadeIn != null) {
            afterFadeIn();
            afterFadeIn = null;
        }
		logicCam.enabled = true;
		logicMap.actorMapLogic.cameraLogic.follow.quickGoto();
		logicMap.logicMusic.fadeVolumeForCutscene();
		EffectFlashColor.create(0, 60);
		CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback(OpenGateAfterFade), 120);
		CallbackWaitEffect.addWaitCallFctToActor(actor, shakeCamForGate, 60);
		CallbackWaitEffect.addWaitCallFctToActor(actor, playSfxEarthquake, 60);
		CallbackWaitEffect.addWaitCallFctToActor(actor, stopEarthQuake, 60+90+20);
	}
	void OpenGateAfterFade () {
		logicMap.gateManager.Open(gateToOpen);

		// CheckAfterGateOpen therefore runs 270 after FadeInComplete.
		CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback(CheckAfterGateOpen), 150);
	}

	void playSfxEarthquake() {
		if (sfxEarthquakeLoop != null) {
			return;
		}
		sfxEarthquakeLoop = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_EARTHQUAKE_LOOP, logicMap.actor, true);
	}
	void stopEarthQuake() {
		if (sfxEarthquakeLoop == null) {
			return;
		}
		sfxEarthquakeLoop.destroyAndRemoveFromActor();
		sfxEarthquakeLoop = null;
	}

	/// <summary>
	/// Any previous constant shake is removed first so shakes never stack. After 110, it is swapped
	/// for a single 25x25 shake.
	/// </summary>
	void shakeCamForGate() {
		destroyCamShakeConstant();
		effectShakeConstant = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 5, 5);
		CallbackWaitEffect.addWaitCallFctToActor(actor, destroyCamShakeConstant, 60 + 50);
		CallbackWaitEffect.addWaitCallFctToActor(actor, shakeCamOnGateFinishOpen, 60 + 50);
	}

	void destroyCamShakeConstant() {
		if (effectShakeConstant == null) {
			return;
		}
		effectShakeConstant.destroyAndRemoveFromActor();
		effectShakeConstant = null;
	}
	void shakeCamOnGateFinishOpen() {
		EffectShake.addToActor(actor, 25, 25);
	}

	/// <summary>
	/// Uses isCompleted rather than the constructor's isCompletedButNotNew, so it also fires right
	/// after the last part is first completed. If any part is incomplete, the else branch fades
	/// back to the player.
	/// </summary>
	void CheckAfterGateOpen () {
		MetaSongProgress metaSongPart1 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_1);
        MetaSongProgress metaSongPart2 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_2);
        MetaSongProgress metaSongPart3 = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART4_3);

        if (metaSongPart1.isCompleted() && metaSongPart2.isCompleted() && metaSongPart3.isCompleted()) {

			effectShakeConstant = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 15, 15);

			// Targets the last frame of the trail clip. The shake and earthquake end at frame 186
			// (131+55), and the sound cues are spread from frame 2 to frame 478.
			logicFrame_TrailToFinalBoss.frame = logicFrame_TrailToFinalBoss.visualMc.totalFrames;
			playSfxEarthquake();
			LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(destroyCamShakeConstant), 131+55, logicFrame_TrailToFinalBoss.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrame(logicMap.actor, new Callback(stopEarthQuake), 131+55, logicFrame_TrailToFinalBoss.visualMc);
			LogicCallbackOnFrame.addSoundCallback(logicMap.actor,ModelSoundEnum.SFX_HEX_BIG_TRIANGLE_APPEAR,2,logicFrame_TrailToFinalBoss.visualMc);
			LogicCallbackOnFrame.addSoundCallback(logicMap.actor,ModelSoundEnum.SFX_HEX_INDUSTRY_CONVEYOR_GLITCH,2, logicFrame_TrailToFinalBoss.visualMc);
			LogicCallbackOnFrame.addSoundCallback(logicMap.actor,ModelSoundEnum.SFX_HEX_INDUSTRY_MACHINE_ACTIVATE,93, logicFrame_TrailToFinalBoss.visualMc);
			LogicCallbackOnFrame.addSoundCallback(logicMap.actor,ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_SIGN_LAST_BOSS,187, logicFrame_TrailToFinalBoss.visualMc);
			LogicCallbackOnFrame.addSoundCallback(logicMap.actor,ModelSoundEnum.SFX_HEX_CHALLENGE_GAMEOVER,194, logicFrame_TrailToFinalBoss.visualMc);
			LogicCallbackOnFrame.addSoundCallback(logicMap.actor,ModelSoundEnum.SFX_HEX_INDUSTRY_PART3_EARS,214, logicFrame_TrailToFinalBoss.visualMc);
			LogicCallbackOnFrame.addSoundCallback(logicMap.actor,ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_FINALBOSS_PATH_CONSTRUCTION,300, logicFrame_TrailToFinalBoss.visualMc);
			LogicCallbackOnFrame.addSoundCallback(logicMap.actor,ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_FINALBOSS_PATH_CONSTRUCTION,349, logicFrame_TrailToFinalBoss.visualMc);
			LogicCallbackOnFrame.addSoundCallback(logicMap.actor,ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_FINALBOSS_PATH_CONSTRUCTION,401, logicFrame_TrailToFinalBoss.visualMc);
			LogicCallbackOnFrame.addSoundCallback(logicMap.actor,ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_FINALBOSS_PATH_CONSTRUCTION,440, logicFrame_TrailToFinalBoss.visualMc);
			LogicCallbackOnFrame.addSoundCallback(logicMap.actor,ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_FINALBOSS_PATH_CONSTRUCTION_END,478, logicFrame_TrailToFinalBoss.visualMc);

			logicFrame_TrailToFinalBoss.callbackOnReach = new Callback(AfterTrail);


            // Unlike BackToPlayer, this fades the map music out to destruction over 600 instead of
            // restoring its volume.
            logicMap.logicMusic.fadeToDestroy(600);

        } else {
            logicMap.logicMusic.fadeVolumeBackToNormal();

            EffectFlashColorFadeIn.create(0, 60, new Callback(BackToPlayer));
        }
    }
    /// <summary>
    /// Runs when the trail clip reaches its last frame. It restores input and navigation, enables
    /// the link, and hands the view back to the map camera.
    /// </summary>
    void AfterTrail () {
        logicMap.actorMapLogic.controlFromMap.enabled = true;
		logicMap.logicNavigateInMap.enabled = true;
        linkToActivate.isEnabled = true;
        logicCam.enabled = false;
        logicMap.enableCam(true);
		logicMap.camSpot3Mc.visible = false;
    }
    void DelayTrail () {
		logicMap.actorMapLogic.cameraLogic.gotoHeroQuick();
		logicMap.logicCamStatic.quickChangeToNearSpot();
	}
    /// <summary>
    /// Lifts the colour fade, then snaps the camera to the hero and the nearest static spot before
    /// returning input and restoring the music.
    /// </summary>
    void BackToPlayer () {
        EffectFlashColor.create(0, 60);
		logicMap.actorMapLogic.cameraLogic.gotoHeroQuick();
		logicMap.actorMapLogic.controlFromMap.enabled = true;
		logicMap.logicNavigateInMap.enabled = true;
		logicMap.logicCamStatic.quickChangeToNearSpot();
		logicCam.enabled = false;
		logicMap.enableCam(true);
		logicMap.logicMusic.fadeVolumeBackToNormal();
	}

	MovieClip camFollowMc {
        get {
            return (MovieClip)logicFrame_TrailToFinalBoss.visualMc.getChildByName("camFollowMc");
        }
    }

}
