/*
 * Plays the level's intro animation with the camera following its "camFollowMc" child. On each
 * beat, a plant group drops plants, and each plant's frame callbacks start the conveyor, squeeze
 * the triangle and stop the conveyor. CheckStartIntro runs the animation to its end, lowering the
 * helicopter on the way, and EndIntro then hands the camera to the helicopter. On starts other
 * than the intro, the constructor snaps the animation to its last frame and disables the plant
 * group. stopPlantDropping and destroyAllPlants let the crane scene clear plants.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using flash.display;
using System;

public class LogicMapIndustry_Part3_Intro : ActorComponent
{
	private LogicMapIndustry_Part3 logicMap;

	private LogicGotoFrame logicGoto;

	private LogicCamFollowMovieClip logicCam;

	public LogicIndustryEntryPlantGroup logicPlantGroup;

	public bool introEnded;

	public bool isFirstBeat = true;

	private MovieClip camFollowMc
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)this.logicGoto.visualMc).getChildByName("camFollowMc");
		}
	}

	public LogicMapIndustry_Part3_Intro(LogicMapIndustry_Part3 i_LogicMapIndustry_Part3, MovieClip i_Anim_Intro)
	{
		this.logicMap = i_LogicMapIndustry_Part3;
		this.logicMap.actor.addComponent(this);
		this.logicPlantGroup = new LogicIndustryEntryPlantGroup(this.logicMap.plantContainerMc);
		this.logicPlantGroup.modelAnim = ModelFlashAnimationEnum.FX_INDUSTRY_PLANTS_PART3;
		this.logicPlantGroup.everyStepOf = 2;
		this.logicPlantGroup.onCreatePlant = new Callback(this.onCreatePlant);
		this.logicMap.actor.addComponent(this.logicPlantGroup);
		this.logicGoto = new LogicGotoFrame(1, i_Anim_Intro);
		this.logicMap.actor.addComponent(this.logicGoto);
		this.logicCam = new LogicCamFollowMovieClip(this.camFollowMc);
		this.logicMap.actor.addComponent(this.logicCam);
		this.logicCam.enabled = false;
		// The conveyor starts stopped; only plant frame callbacks, or the crane scene's frames 888
		// and 940, switch it on and off.
		this.playConvoyeur(false);
		if (this.logicMap.isStartingFromIntro())
		{
			this.logicMap.actorMapLogic.controlFromMap.enabled = false;
			this.logicMap.logicNavigateInMap.enabled = false;
			this.logicMap.actorMapLogic.heroCursor.heroRenderer.Show(false);
			this.logicMap.actorMapLogic.cameraLogic.follow.enabled = false;
			this.logicMap.actorMapLogic.cameraLogic.enabled = false;
			this.logicMap.logicCamStatic.enabled = false;
			this.logicMap.logicMusicSelect.setNormalMusic();
			this.logicCam.enabled = true;
		}
		else
		{
			this.logicGoto.frame = this.logicGoto.visualMc.totalFrames;
			this.logicPlantGroup.enabled = false;
			this.logicGoto.quickGoto();
		}
	}

	/// <summary>
	/// Only the newest plant is removed, and only if its animation is before frame 210; plants
	/// further along are left to finish.
	/// </summary>
	internal void stopPlantDropping()
	{
		this.logicPlantGroup.enabled = false;
		if (this.logicPlantGroup.lastPlant == null)
		{
			return;
		}
		if (this.logicPlantGroup.lastPlant.renderComponent.animView.getCurrentFrame() < 210)
		{
			this.logicPlantGroup.lastPlant.destroy();
			this.logicPlantGroup.lastPlant = null;
		}
	}

	/// <summary>
	/// This scans every fx actor, skipping destroyed ones and ones without a render component. It
	/// destroys those whose animation model equals the plant model, whichever group made them.
	/// </summary>
	internal void destroyAllPlants()
	{
		VectorFlash<Actor> actorList = MainGame.instance.gameSceneManager.gameScene.fxManager.actorList;
		for (int i = 0; i < actorList.length; i++)
		{
			Actor actor = actorList[i];
			if (!actor.destroyed)
			{
				if (actor.renderComponent != null)
				{
					if (actor.renderComponent.animView.modelAnim.isEquals(this.logicPlantGroup.modelAnim))
					{
						actor.destroy();
					}
				}
			}
		}
	}

	private void onCreatePlant()
	{
		this.applyCallback(this.logicPlantGroup.lastPlant);
	}

	/// <summary>
	/// Per plant, the conveyor runs from frame 502 to 545, and the triangle squeeze fires at 534 in
	/// between.
	/// </summary>
	private void applyCallback(Actor fx)
	{
		LogicCallbackOnFrame.addCallbackOnFrame(fx, new Callback<bool>(this.playConvoyeur, true), 502, fx.renderComponent.animView.anim);
		LogicCallbackOnFrame.addCallbackOnFrame(fx, new Callback(this.logicMap.triangleSqueeze.animSqueeze), 534, fx.renderComponent.animView.anim);
		LogicCallbackOnFrame.addCallbackOnFrame(fx, new Callback<bool>(this.playConvoyeur, false), 545, fx.renderComponent.animView.anim);
	}

	public void playConvoyeur(bool b)
	{
		if (b)
		{
			this.logicMap.convoyeurMc.play();
		}
		else
		{
			this.logicMap.convoyeurMc.stop();
		}
	}

	/// <summary>
	/// Beats are ignored once the plant group is disabled. The first beat that gets through also
	/// spawns five plants at frames 84, 250, 416, 582 and 748, which are 166 apart.
	/// </summary>
	public void onBeat()
	{
		if (!this.logicPlantGroup.enabled)
		{
			return;
		}
		this.logicPlantGroup.onBeat();
		if (this.isFirstBeat)
		{
			this.isFirstBeat = false;
			this.createPlantAndStartAtFrame(84);
			this.createPlantAndStartAtFrame(250);
			this.createPlantAndStartAtFrame(416);
			this.createPlantAndStartAtFrame(582);
			this.createPlantAndStartAtFrame(748);
		}
	}

	/// <summary>
	/// Playback starts 23 frames before the given one, so 84 starts at 61. Only starts below 600
	/// get the conveyor and squeeze callbacks, so the plant at 748 gets none.
	/// </summary>
	private void createPlantAndStartAtFrame(int frame)
	{
		GameEffectPlayOnce gameEffectPlayOnce = GameEffectPlayOnce.createStaticFx(this.logicPlantGroup.parent, this.logicPlantGroup.modelAnim, 0f, 0f);
		gameEffectPlayOnce.renderComponent.animView.gotoAndPlay(frame - 23);
		if (frame < 600)
		{
			this.applyCallback(gameEffectPlayOnce);
		}
	}

	/// <summary>
	/// The intro only plays while the INDUSTRY_PART3_2 checkpoint is neither completed nor the last
	/// entered. With 1000 frames, the target is 999, helicoDown fires at 930 and helicoStay at 990;
	/// the debug skip starts at 800.
	/// </summary>
	public void CheckStartIntro()
	{
		MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.INDUSTRY_PART3_2);
		if (!metaLevelFromOnModel.isCompleted() && !metaLevelFromOnModel.isLastEntered())
		{
			if (LogicMapIndustry_Part3.DEBUG_SKIP_INTRO)
			{
				this.logicGoto.visualMc.gotoAndStop(this.logicGoto.visualMc.totalFrames - 200);
			}
			this.logicGoto.frame = this.logicGoto.visualMc.totalFrames - 1;
			LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback(this.helicoDown), this.logicGoto.visualMc.totalFrames - 70, this.logicGoto.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback(this.helicoStay), this.logicGoto.visualMc.totalFrames - 10, this.logicGoto.visualMc);
			this.logicGoto.callbackOnReach = new Callback(this.EndIntro);
			this.logicMap.logicNavigateInMap.enabled = false;
		}
	}

	/// <summary>
	/// Input listening and input reset are both turned off, so the fixed move input of (0.1, 1)
	/// stays in place until helicoStay.
	/// </summary>
	private void helicoDown()
	{
		this.logicMap.helico.helicoControl.enabled = false;
		this.logicMap.helico.helicoControl.isListeningToInput = false;
		this.logicMap.helico.helicoControl.resetInputIfNotListen = false;
		this.logicMap.helico.helicoControl.moveInput.x = 0.1f;
		this.logicMap.helico.helicoControl.moveInput.y = 1f;
	}

	/// <summary>
	/// This restores normal input handling and turns helicopter collisions back on;
	/// ShowHelicoRescue later turns them off.
	/// </summary>
	private void helicoStay()
	{
		this.logicMap.helico.helicoControl.enabled = true;
		this.logicMap.helico.helicoControl.isListeningToInput = true;
		this.logicMap.helico.helicoControl.resetInputIfNotListen = true;
		this.logicMap.helico.helicoCollisionsPhysic.enabled = true;
	}

	/// <summary>
	/// The animation snaps to its end and the map camera takes over following the helicopter, with
	/// eases of 0.1 and a zoom ease of 0.005 towards zoom 1. introEnded marks the hand-off.
	/// </summary>
	private void EndIntro()
	{
		this.logicGoto.setFrameToLast();
		this.logicGoto.quickGoto();
		this.logicMap.actorMapLogic.cameraLogic.follow.actorToFollow = this.logicMap.helico;
		this.logicMap.actorMapLogic.cameraLogic.follow.easeX = 0.1f;
		this.logicMap.actorMapLogic.cameraLogic.follow.easeY = 0.1f;
		this.logicMap.actorMapLogic.cameraLogic.zoomEase.ease = 0.005f;
		this.logicMap.actorMapLogic.cameraLogic.follow.enabled = true;
		this.logicMap.actorMapLogic.cameraLogic.enabled = true;
		this.logicMap.actorMapLogic.cameraLogic.zoomAt(1f);
		this.logicMap.logicCamStatic.enabled = true;
		this.logicCam.enabled = false;
		this.introEnded = true;
	}
}
