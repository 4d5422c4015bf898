/*
 * Scripts a boss sequence around two music-synced frame animations, one for the boss hit and one
 * for a drifting friend, both hidden until Activate. Activate syncs both animations to the boss
 * music and ties sounds to frames of the boss animation. It also runs the friend animation to
 * frame 824. From there the friend leaves the island either at once or when the hero enters node
 * 8. QuitIsland hides the hero, disables navigation and plays the friend animation to its end. The
 * end hands the friend's position to the map for an idle-in-water friend. Every update keeps the
 * friend's visual near the water surface.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;
using UnityEngine;

public class LogicMapParadise_PlantGetPunched : ActorComponent
{
	public LogicGotoFrameSyncWithMusic bossHit;

	private LogicGotoFrameSyncWithMusic friendDerive;

	private LogicMapParadise logicMapParadise;

	private LogicEnterNodeGeneric QuitIslandEnter;

	private bool quittedIsland;

	private MovieClip mc_waveCheckX;

	public LogicMapParadise_PlantGetPunched(LogicMapParadise i_LogicMapParadise, MovieClip i_Anim, MovieClip i_FriendDeriveAnim)
	{
		this.logicMapParadise = i_LogicMapParadise;
		// Both animations are added to the map's actor stopped on frame 1, disabled and hidden.
		this.bossHit = new LogicGotoFrameSyncWithMusic(i_Anim, null);
		this.logicMapParadise.actor.addComponent(this.bossHit);
		this.bossHit.enabled = false;
		this.bossHit.visual.gotoAndStop(1);
		this.bossHit.visual.visible = false;
		this.friendDerive = new LogicGotoFrameSyncWithMusic(i_FriendDeriveAnim, null);
		this.logicMapParadise.actor.addComponent(this.friendDerive);
		this.friendDerive.enabled = false;
		this.friendDerive.visual.gotoAndStop(1);
		this.friendDerive.visual.visible = false;
		this.quittedIsland = false;
		// The waveCheckX child is looked up by name once and cached. update uses it as an x offset
		// when sampling the water.
		this.mc_waveCheckX = this.waveCheckX;
	}

	public void Show()
	{
	}

	public void Activate()
	{
		this.bossHit.music = this.logicMapParadise.logicMusic.musicParadiseBoss.sfxViewDynamic;
		this.bossHit.enabled = true;
		this.bossHit.visual.visible = true;
		// The boss animation's target is its last frame. Reaching that frame calls EndBossHit,
		// which turns camera following back on.
		this.bossHit.frame = this.bossHit.visual.totalFrames;
		this.bossHit.callbackOnReach = new Callback(this.EndBossHit);
		this.bossHit.startAnim();
		// The sounds are tied to frames of the boss animation's visual and use this component's
		// own actor, so the component must already be attached. Between frames 707 and 828 two
		// smaller punch sounds alternate.
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_BOSS_PUNCH_FLOWER_1ST), 374, this.bossHit.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_BOSS_PUNCH), 521, this.bossHit.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_BOSS_PUNCH), 605, this.bossHit.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_PUNCH_SMALLER_1), 707, this.bossHit.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_PUNCH_SMALLER_2), 739, this.bossHit.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_PUNCH_SMALLER_1), 769, this.bossHit.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_PUNCH_SMALLER_2), 797, this.bossHit.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_PUNCH_SMALLER_1), 828, this.bossHit.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_BOSS_SCREAM_TO_PUNCH), 913, this.bossHit.visual);
		LogicCallbackOnFrame.addCallbackOnFrame(this.actor, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_BOSS_PROUT), 1070, this.bossHit.visual);
		this.friendDerive.music = this.logicMapParadise.logicMusic.musicParadiseBoss.sfxViewDynamic;
		this.friendDerive.enabled = true;
		this.friendDerive.visual.visible = true;
		// The friend animation stops at frame 824 and calls ActivateBackInWater. QuitIsland later
		// moves its target to the last frame.
		this.friendDerive.frame = 824;
		this.friendDerive.callbackOnReach = new Callback(this.ActivateBackInWater);
		this.friendDerive.startAnim();
	}

	private void playSound(ModelSound modelSound)
	{
		JukeBox.playSound(modelSound);
	}

	private void PlayBossPunchedSound()
	{
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_PUNCH);
	}

	private void PlayBossWaveSound()
	{
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_PARADISE_BANG_BRUTAL);
		JukeBox.playSound(ModelSoundEnum.ID_SFX_EXPLOSION_5);
	}

	public void DEBUG_skipToOutIsland()
	{
		// This sets the same end target and callback as Activate, snaps the camera to its near
		// spot and advances the music by 823.
		this.bossHit.frame = this.bossHit.visual.totalFrames;
		this.bossHit.callbackOnReach = new Callback(this.EndBossHit);
		this.logicMapParadise.logicCamStatic.quickChangeToNearSpot();
		this.logicMapParadise.logicMusic.addFrameToMusic(823);
	}

	public void DEBUG_skipToBreakTree()
	{
		this.bossHit.enabled = false;
		this.friendDerive.enabled = false;
	}

	private void EndBossHit()
	{
		this.logicMapParadise.actorMapLogic.cameraLogic.follow.enabled = true;
	}

	private void ActivateBackInWater()
	{
		// If the hero is already on node 8 the friend leaves at once. Otherwise a one-off entry
		// trigger on node 8 calls QuitIsland.
		if (this.logicMapParadise.logicNavigateInMap.currentNode == this.logicMapParadise.nodeParadise.getAt(8))
		{
			this.QuitIsland();
		}
		else
		{
			this.QuitIslandEnter = new LogicEnterNodeGeneric(this.logicMapParadise.nodeParadise.getAt(8), this.QuitIsland, null, null, null, null, null, null);
			this.logicMapParadise.logicEnterNodes.addLogicEnternode(this.QuitIslandEnter);
		}
	}

	private void QuitIsland()
	{
		// The flag makes the camera, hero and navigation changes happen at most once, even if
		// QuitIsland is called again.
		if (!this.quittedIsland)
		{
			this.logicMapParadise.actorMapLogic.cameraLogic.follow.enabled = false;
			this.logicMapParadise.actorMapLogic.heroCursor.heroRenderer.Show(false);
			this.logicMapParadise.logicNavigateInMap.enabled = false;
			this.friendDerive.frame = this.friendDerive.visual.totalFrames;
			this.friendDerive.callbackOnReach = new Callback(this.ActivateIdleWater);
			this.quittedIsland = true;
		}
	}

	public override void update()
	{
		base.update();
		// float.MinValue from getYat is treated as no water at that x, and then the friend is left
		// where it is.
		float waterY = this.logicMapParadise.fxWater.getYat(this.friendDerive.visual.x + this.mc_waveCheckX.x);
		if (waterY != float.MinValue)
		{
			// The friend moves one unit per update toward 20 less than the water y, clamped so it
			// never passes the target. A gap of 1 or less leaves it in place. Example: from y 100
			// toward a target of 97.5 it goes to 99, then 98, then stops.
			float targetY = waterY - 20f;
			float y = this.friendDerive.visual.y;
			if (Mathf.Abs(targetY - y) > 1f)
			{
				if (targetY < y)
				{
					y = Mathf.Clamp(y - 1f, targetY, float.MaxValue);
				}
				else
				{
					y = Mathf.Clamp(y + 1f, -float.MaxValue, targetY);
				}
			}
			this.friendDerive.visual.y = y;
		}
	}

	private void ActivateIdleWater()
	{
		// The idle friend is spawned at the drifting friend's position plus the FriendIdleWater
		// child's offset, and then the drifting friend is hidden.
		this.logicMapParadise.ActivateFriendIdleWaterFromIsland(this.friendDerive.visual.x + this.FriendIdleWater.x, this.friendDerive.visual.y + this.FriendIdleWater.y);
		this.friendDerive.visual.visible = false;
	}

	private MovieClip FriendIdleWater
	{
		get
		{
			return (MovieClip)this.friendDerive.visual.getChildByName("FriendIdleWater");
		}
	}

	private MovieClip waveCheckX
	{
		get
		{
			return (MovieClip)this.friendDerive.visual.getChildByName("waveCheckX");
		}
	}
}
