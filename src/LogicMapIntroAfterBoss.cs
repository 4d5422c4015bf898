/*
 * Plays the post-boss cutscene on the tutorial map. Once the boss node is complete, a triangle
 * clip runs while callbacks at fixed frames start sounds, camera shakes and a particle spawner. A
 * flash then hides the map, and the map UI, if one is open, switches to the paradise map. refresh
 * instead shows the clip's first or last frame to match saved progress. The camera follows a child
 * of the clip only while the cutscene runs, and destroy removes whatever the cutscene created.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;

public class LogicMapIntroAfterBoss : LogicCompleteNode
{
	private LogicGotoFrame logicFrame;

	public LogicMapTutorial logicMapIntro;

	private MovieClip anim;

	private GameEffect camFollowActor;

	private EffectShakeConstant shakeComponent;

	private FxPreParadise fxPreParadise;

	private LogicCamFollowMovieClip logicCam;

	private JukeboxSfxComponent sfxRoots;

	private LogicThrowShitAllOverTutoBoss logicThrowShit;

	private LogicMapCavernLight cavernLight;

	private TriangleParticuleComponent triangleParticle;

	public LogicMapIntroAfterBoss(MovieClip i_Anim, LogicMapTutorial pLogicMapIntro)
	{
		logicMapIntro = pLogicMapIntro;
		anim = i_Anim;
		logicFrame = new LogicGotoFrame(1, anim);
		logicFrame.invisibleOnFirstFrame = true;
		// An empty effect actor that serves only as a position holder; update keeps it on the main
		// camera.
		camFollowActor = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.EMPTY, 0f, 0f);
		// The camera-follow logic sits on the map actor and tracks the camFollowMc child of the
		// clip. It stays disabled until the cutscene starts, so the static camera keeps control
		// until then.
		logicCam = logicMapIntro.actor.addComponent(new LogicCamFollowMovieClip(camFollowMc)) as LogicCamFollowMovieClip;
		logicCam.enabled = false;
	}

	private void addSoundAt(ModelSound sfxId, int frame)
	{
		LogicCallbackOnFrame.addCallbackOnFrame(MainGame.dummyActor, new Callback<ModelSound>(playSound, sfxId), frame, anim);
	}

	private void playSound(ModelSound sfxId)
	{
		JukeBox.playSound(sfxId);
	}

	public override void destroy()
	{
		base.destroy();
		if (camFollowActor != null)
		{
			camFollowActor.destroy();
		}
		if (fxPreParadise != null)
		{
			fxPreParadise.destroy();
		}
		// sfxRoots, the spawner and the cavern light exist only after startTriangleAnimToParadise
		// or its frame callbacks have run, so each may still be null here.
		if (sfxRoots != null)
		{
			sfxRoots.destroy();
		}
		if (logicThrowShit != null)
		{
			logicThrowShit.destroyAndRemoveFromActor();
		}
		if (cavernLight != null)
		{
			cavernLight.destroy();
		}
	}

	public override void update()
	{
		base.update();
		// While the clip has a triangleVisual child, each update moves the empty effect actor onto
		// the main camera.
		if (triangleVisual != null)
		{
			camFollowActor.px = CameraFlash.mainCamera.px;
			camFollowActor.py = CameraFlash.mainCamera.py;
		}
	}

	public override void refresh()
	{
		base.refresh();
		MetaMapNode nodeOfSong = logicMapIntro.metaMapGraph.getNodeOfSong(ModelStoryCheckpointEnum.TUTO_BOSS);
		// Only a boss node completed on an earlier visit shows the end state: last frame, node
		// visible. A newly completed node stays on frame 1 and hidden, which leaves the played
		// animation to checkNewlyComplete.
		if (isAllNodesCompletedAndNotNew())
		{
			logicFrame.frame = anim.totalFrames;
			nodeOfSong.visual.visible = true;
		}
		else
		{
			logicFrame.frame = 1;
			nodeOfSong.visual.visible = false;
		}
		logicFrame.quickGoto();
	}

	public override void checkNewlyComplete()
	{
		if (isAllNodesCompleted())
		{
			logicMapIntro.logicNavigateInMap.enabled = false;
			startTriangleAnimToParadise();
		}
	}

	private void AfterFadeBackToParadise()
	{
		UI_Map uI_Map = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
		if (uI_Map != null)
		{
			uI_Map.SwitchMap(ModelMapEnum.MAP_PARADISE);
		}
	}

	public void startTriangleAnimToParadise()
	{
		logicFrame.frame = 1;
		logicMapIntro.logicNavigateInMap.enabled = false;
		logicMapIntro.actorMapLogic.controlFromMap.enabled = false;
		anim.gotoAndPlay(1);
		// Frame timeline on anim: 620 starts the spawner and the turning sound, 621 the constant
		// shake, 1076 the turning-stop sound, 1077 the shake swap, 1458 the socket and lights
		// sounds, and 1468 the fade out. Each callback lives on the map effect actor.
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(logicMapIntro.actorMapLogic.fxMap, new Callback(startThrowShit), 620, anim);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(logicMapIntro.actorMapLogic.fxMap, new Callback(Shake), 621, anim);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(logicMapIntro.actorMapLogic.fxMap, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_BIG_TRIANGLE_TURNING), 620, anim);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(logicMapIntro.actorMapLogic.fxMap, new Callback<ModelSound>(playSound, ModelSoundEnum.SFX_HEX_BIG_TRIANGLE_TURNING_STOP), 1076, anim);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(logicMapIntro.actorMapLogic.fxMap, new Callback(EndShake), 1077, anim);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(logicMapIntro.actorMapLogic.fxMap, new Callback(playBoomSound), 1458, anim);
		LogicCallbackOnFrame.addCallbackOnFrameOrGreater(logicMapIntro.actorMapLogic.fxMap, new Callback(FadeToParadise), 1468, anim);
		logicCam.enabled = true;
		logicMapIntro.logicCamStatic.enabled = false;
		sfxRoots = JukeBox.playSound(ModelSoundEnum.ID_SFX_MYSTERY_3);
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_BIG_TRIANGLE_APPEAR);
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_TUTO_MAP_TRANSITION_FINISH_HIT);
		cavernLight = new LogicMapCavernLight();
		cavernLight.setForTriangleAnim();
	}

	private void startWaterMusic()
	{
	}

	private void startThrowShit()
	{
		logicThrowShit = new LogicThrowShitAllOverTutoBoss();
		actor.addComponent(logicThrowShit);
	}

	private void Shake()
	{
		// The constant shake is stored so EndShake can remove it from the camera actor.
		shakeComponent = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 2, 2);
	}

	private void EndShake()
	{
		if (shakeComponent != null)
		{
			shakeComponent.destroyAndRemoveFromActor();
			shakeComponent = null;
		}
		// The 2 by 2 constant shake gives way to a 10 by 10 shake with fade factors of 0.95, and
		// the particle spawner is disabled.
		EffectShake effectShake = EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 10f, 10f);
		effectShake.speedFadeX = 0.95f;
		effectShake.speedFadeY = 0.95f;
		if (logicThrowShit != null)
		{
			logicThrowShit.enabled = false;
		}
	}

	private void StartParticule()
	{
		triangleParticle = TriangleParticuleComponent.addToActor(camFollowActor);
	}

	private void playBoomSound()
	{
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_BIG_TRIANGLE_GET_IN_SOCKET);
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_VOLCANO_LIGHTS_ON);
	}

	public void FadeToParadise()
	{
		EffectFlashColor.create(16777215u, 60);
		FxConstructionTriangleWallAnim obj = new FxConstructionTriangleWallAnim(anim.x, anim.y, 6750207u);
		obj.px = CameraFlash.mainCamera.boundsFOV.left;
		obj.py = CameraFlash.mainCamera.boundsFOV.top;
		obj.modelAnim = ModelFlashAnimationEnum.FX_TRIANGLE_BIG_CONSTRUCTION_ANIM;
		obj.radiusSpeed = 5f;
		obj.radiusSpeedSpeed = 0.01f;
		if (cavernLight != null)
		{
			cavernLight.destroy();
		}
		cavernLight = null;
		// The map is hidden under the flash, and after a 4000 wait AfterFadeBackToParadise changes
		// the map.
		logicMapIntro.hide();
		CallbackTimerEffect.addWaitCallFctToActor(actor, AfterFadeBackToParadise, 4000f);
	}

	private void stopMysterySound()
	{
	}

	private DisplayObject triangleVisual
	{
		get
		{
			return anim.getChildByName("triangleVisual");
		}
	}

	private MovieClip camFollowMc
	{
		get
		{
			return (MovieClip)anim.getChildByName("camFollowMc");
		}
	}
}
