/*
 * Plays the friend goodbye cutscene when the player goes to enter the last boss, and hands control
 * back afterwards. The constructor checks progress to decide whether to register playAnim as the
 * special enter action on logicEnterLastBoss. playAnim hides the friend and helicopter, takes over
 * the camera and schedules sounds and callbacks on frames of the goodbye clip. Those callbacks
 * start and fade the music and bring the hero back, and onEndAnim restores the map state.
 */
using System;
using UnityEngine;

public class LogicMapIndustry_Part4_Goodbye : ActorComponent
{
	public LogicMapIndustry_Part4_Goodbye(LogicMapIndustry_Part4 i_LogicMapIndustry_Part4, MovieClip i_Anim_GoodBye)
	{
		this.logicMap = i_LogicMapIndustry_Part4;
		this.logicMap.actor.addComponent(this);
		this.logicGoto = new LogicGotoFrame(1, i_Anim_GoodBye);
		this.logicMap.actor.addComponent(this.logicGoto);
		// camFollowMc reads logicGoto.visualMc, so the clip component has to be created first.
		this.logicCam = new LogicCamFollowMovieClip(this.camFollowMc);
		this.logicMap.actor.addComponent(this.logicCam);
		this.logicCam.enabled = false;
		if (this.hasToPlayGoodbye())
		{
			this.logicMap.logicEnterLastBoss.SetSpecialEnterLevel(new Callback(this.playAnim));
		}
		else
		{
			this.logicMap.logicEnterLastBoss.SetSpecialEnterLevel(null);
		}
	}

	/// <summary>
	/// Returns true while TOWER_BOSS_1 is not the last entered checkpoint, and always when the
	/// debug flag is set.
	/// </summary>
	public bool hasToPlayGoodbye()
	{
		if (LogicMapIndustry_Part4.DEBUG_AlwaysPlayGoodbye)
		{
			return true;
		}
		MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.TOWER_BOSS_1);
		return !metaLevelFromOnModel.isLastEntered();
	}

	public void playAnim()
	{
		this.logicGoto.enabled = true;
		this.logicGoto.setFrameToLast();
		this.logicCam.enabled = true;
		this.logicMap.friendSwitch.hideFriend();
		this.logicMap.helicoSwitch.hideFriend();
		// The map's own camera and its follow are turned off so that logicCam alone positions the
		// view during the cutscene.
		this.logicMap.actorMapLogic.cameraLogic.follow.enabled = false;
		this.logicMap.actorMapLogic.cameraLogic.enabled = false;
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_SELECT_FINAL_BOSS, 2, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_SPLASH_LAUGH, 1335, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_HIGH_FIVE, 1866, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_BIG_HUG3, 162, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_HELICOPTER_PANIC, 162, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addSoundCallback(this.logicMap.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_PART4_SELECT_FINAL_BOSS_2, 142, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.fadeOutMusic), 2170, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.onPlayerBack), 2330, this.logicGoto.visualMc);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.startMusic), 550, this.logicGoto.visualMc);
		// onEndAnim is keyed to totalFrames - 1; with a 2400-frame clip it fires on frame 2399.
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMap.actor, new Callback(this.onEndAnim), this.logicGoto.visualMc.totalFrames - 1, this.logicGoto.visualMc);
		// Clearing the special enter action means the cutscene plays only once for this component;
		// onEndAnim clears it again.
		this.logicMap.logicEnterLastBoss.SetSpecialEnterLevel(null);
		// logicMusic is assigned here, before any frame callback can use it: startMusic at frame
		// 550 plays it and fadeOutMusic at frame 2170 fades it out with 600.
		this.logicMusic = LogicMap_Music.create(ModelStoryCheckpointEnum.MUSIC_STORY_AMBIANCE_FRIEND_GOODBYE, null);
	}

	private void fadeOutMusic()
	{
		this.logicMusic.fadeToDestroy(600);
	}

	private void startMusic()
	{
		this.logicMusic.playIfStopped();
		this.logicMusic.musicComponent.sfxViewDynamic.volume = 1f;
		this.logicMap.logicCamBreath.startFriendGoodbye();
	}

	private void onPlayerBack()
	{
		LogicMap_Music.fadeMusicInstanceToDestroy();
		EffectFadeIn.addToActor(this.logicMap.actor, 300, 0u);
		// The hero is placed only after a wait of 60 passed to CallbackWaitEffect, after the
		// fade-in started on the line above.
		CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.playHeroArrive, 60f);
	}

	private void playHeroArrive()
	{
		// The hero is put on node index 8 and the last node is selected, so it moves from there
		// toward the last node with speedNormal set to 5.
		this.logicMap.logicNavigateInMap.quickPlaceHeroOnNode(this.logicMap.node.getAt(8));
		this.logicMap.logicNavigateInMap.selectNode(this.logicMap.node.getLast());
		this.logicMap.logicNavigateInMap.enabled = true;
		this.logicMap.actorMapLogic.controlFromMap.speedNormal = 5f;
		// The hero renderer is shown after a further wait of 1, not in this call.
		CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.after1Frame, 1f);
	}

	private void after1Frame()
	{
		this.logicMap.actorMapLogic.heroCursor.heroRenderer.Show(true);
	}

	private void onEndAnim()
	{
		// Undoes playAnim: the friend and helicopter are shown, the map camera and its follow are
		// restored, and the cutscene camera is turned off.
		this.logicGoto.enabled = false;
		this.logicMap.friendSwitch.ShowFriend();
		this.logicMap.helicoSwitch.ShowHelico();
		this.logicMap.actorMapLogic.cameraLogic.follow.enabled = true;
		this.logicMap.actorMapLogic.cameraLogic.enabled = true;
		this.logicMap.logicEnterLastBoss.SetSpecialEnterLevel(null);
		this.logicCam.enabled = false;
	}

	private MovieClip camFollowMc
	{
		get
		{
			return (MovieClip)this.logicGoto.visualMc.getChildByName("camFollowMc");
		}
	}

	private LogicMapIndustry_Part4 logicMap;

	private LogicGotoFrame logicGoto;

	private LogicCamFollowMovieClip logicCam;

	private LogicMap_Music logicMusic;
}
