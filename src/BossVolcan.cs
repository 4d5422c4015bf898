/*
 * Runs a volcano boss through text commands. receiveMessage splits the message on underscores and
 * switches on the first part. Each command swaps animations, sets velocity or gravity, and toggles
 * the physics, water-surface and wiggle-particle components, sometimes hooking callbacks on
 * animation frames. Those callbacks (onIntro, onJump, onLandInWater, onLandInWaterBoss, onFallBig)
 * drive waves, splashes and landings on the water logic. onLandInWater also queues a round attack.
 * The constructor registers the boss and builds its components, then removes an existing
 * BossVolcan when one is already present.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;
using UnityEngine;

public class BossVolcan : Spawn
{
	/// <summary>
	/// Enabled only by "wiggle" and "wiggleBossFast". Creation and most other commands disable it;
	/// "move", "bump" and "bumpBoss" leave it as is.
	/// </summary>
	public LogicBossVolcanWiggleParticle logicWiggle;

	private LogicReboundOnWalls logicRebound;

	private EffectRotateWithTween effectRotateTween;

	private LogicStayOnTopOfWaterBossVolcan logicStayOnStop;

	private LogicBossVolcanWiggleWaterIfMoving logicWiggleWater;

	public BossVolcan()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemy2Visual, ModelFlashAnimationEnum.EMPTY);
		this.py = 300f;
		this.logicWiggle = new LogicBossVolcanWiggleParticle(this);
		this.addComponent(this.logicWiggle);
		this.logicWiggle.enabled = false;
		this.logicRebound = new LogicReboundOnWalls();
		this.addComponent(this.logicRebound);
		// Narrows the rebound area by 100 on each side: a span from x -500 with width 1000 becomes
		// x -400 with width 800.
		this.logicRebound.bounds.x += 100f;
		this.logicRebound.bounds.width -= 200f;
		this.logicStayOnStop = new LogicStayOnTopOfWaterBossVolcan();
		this.addComponent(this.logicStayOnStop);
		this.physicComponent = PhysicComponent.addToActor(this);
		this.logicWiggleWater = new LogicBossVolcanWiggleWaterIfMoving();
		this.addComponent(this.logicWiggleWater);
		this.effectRotateTween = new EffectRotateWithTween();
		this.addComponent(this.effectRotateTween);
		// The tween value starts at 0 and targets 0 here, and it scales the 20 xDistance, so the
		// sway amplitude is whatever that tween value holds.
		this.effectRotateTween.tween.gotoValue = 0f;
		this.effectRotateTween.speedRotX = 5f;
		this.effectRotateTween.xDistance = 20f;
		// Runs after this boss joined the enemy manager, so the new instance is counted.
		BossVolcan.destroyOtherBoss();
	}

	public override void destroy()
	{
		base.destroy();
	}

	public override ActorComponent addComponent(ActorComponent component)
	{
		return base.addComponent(component);
	}

	public static void destroyOtherBoss()
	{
		// When more than one BossVolcan is listed, only the first in the list is destroyed. With
		// three present, two remain.
		VectorFlash<Actor> vectorFlash = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(BossVolcan), new VectorFlash<Actor>());
		if (vectorFlash.Length > 1)
		{
			BossVolcan bossVolcan = vectorFlash[0] as BossVolcan;
			bossVolcan.destroy();
		}
	}

	public override void setRandomPos()
	{
	}

	public bool isWiggling()
	{
		// True for any of the three wiggle animations, including the fast boss one.
		return this.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_WIGGLE_2_ANIM) || this.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_WIGGLE_BOSS_ANIM) || this.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_WIGGLE_BOSS_FAST_ANIM);
	}

	public override void receiveMessage(string str)
	{
		// Unknown commands fall through and do nothing. Only "move" reads parts[1], so it needs a
		// number after the underscore, as in "move_8".
		string[] parts = str.Split(new char[]
		{
			'_'
		});
		string command = parts[0];
		switch (command)
		{
		case "intro":
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_INTRO_2_ANIM);
			this.renderComponent.animView.gotoAndPlay(1);
			this.renderComponent.animView.isLooping = false;
			this.logicStayOnStop.fakeWaveMedium();
			// The splash and medium wave in onIntro fire at frame 10 of the intro.
			this.renderComponent.animView.addCallbackOnFrame(new Callback(this.onIntro), 10);
			this.physicComponent.vx = 0f;
			this.renderComponent.animView.setScale(1.25f);
			this.px = 0f;
			this.py = 300f;
			this.logicWiggle.enabled = false;
			break;
		case "wiggle":
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_WIGGLE_2_ANIM);
			this.renderComponent.animView.isLooping = true;
			// Gravity 1 pulls the boss back down to the water while the water-surface logic is
			// enabled.
			this.physicComponent.gravY = 1f;
			this.renderComponent.animView.gotoAndPlay(6);
			this.logicStayOnStop.enabled = true;
			this.logicWiggle.enabled = true;
			break;
		case "move":
		{
			// Keeps the current direction and replaces the speed. "move_8" gives -8 while moving
			// left, and +8 when vx is 0 or positive.
			float value = FlashUtils.myParseFloat(parts[1]);
			if (this.physicComponent.vx < 0f)
			{
				this.physicComponent.vx = -value;
			}
			else
			{
				this.physicComponent.vx = value;
			}
			break;
		}
		case "goInWater":
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_JUMP_BURST_WATER_ANIM);
			this.renderComponent.animView.gotoAndPlay(1);
			this.renderComponent.animView.isLooping = false;
			// The medium wave fires at frame 30, the landing at frame 83.
			this.renderComponent.animView.addCallbackOnFrame(new Callback(this.onJump), 30);
			this.renderComponent.animView.addCallbackOnFrame(new Callback(this.onLandInWater), 83);
			this.physicComponent.vx = 0f;
			this.logicWiggle.enabled = false;
			break;
		case "bump":
			// A -15 vertical kick, paired with a small wave.
			this.physicComponent.vy = -15f;
			this.logicStayOnStop.fakeWaveSmall();
			break;
		case "bumpBoss":
			this.physicComponent.vy = -15f;
			// Like "bump", but it also sets gravity to 0.5 instead of keeping the current value.
			this.physicComponent.gravY = 0.5f;
			this.logicStayOnStop.fakeWaveSmall();
			break;
		case "mid":
			this.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_INTRO_BOSS_ANIM);
			this.renderComponent.animView.gotoAndPlay(1);
			this.renderComponent.animView.setScale(2f);
			this.renderComponent.animView.isLooping = false;
			this.logicStayOnStop.fakeWaveMedium();
			this.renderComponent.animView.addCallbackOnFrame(new Callback(this.onIntro), 10);
			this.physicComponent.vx = 0f;
			this.px = 0f;
			this.py = 300f;
			this.physicComponent.enabled = true;
			this.logicStayOnStop.enabled = true;
			this.logicWiggle.enabled = false;
			break;
		case "idleBoss":
			this.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_IDLE_ANIM);
			this.renderComponent.animView.gotoAndPlay(1);
			this.physicComponent.vx = 0f;
			this.logicWiggle.enabled = false;
			break;
		case "laser":
			this.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_TO_LASER_ANIM);
			this.renderComponent.animView.isLooping = false;
			this.physicComponent.vx = 0f;
			// Physics and water logic are turned off so the boss stays fixed at this raised spot
			// while the laser plays.
			this.physicComponent.enabled = false;
			this.logicStayOnStop.enabled = false;
			this.px = 0f;
			// Places the boss 260 below the camera's starting y value.
			this.py = CameraFlash.mainCamera.startingPos.y - 260f;
			this.refresh();
			this.logicWiggle.enabled = false;
			break;
		case "wiggleBoss":
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_WIGGLE_BOSS_ANIM);
			this.renderComponent.animView.isLooping = true;
			this.physicComponent.gravY = 1f;
			this.renderComponent.animView.gotoAndPlay(6);
			this.logicStayOnStop.enabled = true;
			this.animStretch();
			this.logicWiggle.enabled = false;
			break;
		case "wiggleBossFast":
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_WIGGLE_BOSS_FAST_ANIM);
			this.renderComponent.animView.isLooping = true;
			this.physicComponent.gravY = 1f;
			this.renderComponent.animView.gotoAndPlay(6);
			this.logicStayOnStop.enabled = true;
			this.animStretch();
			this.logicWiggle.enabled = true;
			break;
		case "spawnLava":
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_JUMP_SPAWN_LAVA_ANIM);
			this.renderComponent.animView.isLooping = false;
			this.logicWiggle.enabled = false;
			break;
		case "goInWaterBoss":
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_JUMP_BURST_WATER_BOSS_ANIM);
			this.renderComponent.animView.gotoAndPlay(1);
			this.renderComponent.animView.isLooping = false;
			this.renderComponent.animView.addCallbackOnFrame(new Callback(this.onJump), 30);
			this.renderComponent.animView.addCallbackOnFrame(new Callback(this.onLandInWaterBoss), 83);
			this.physicComponent.vx = 0f;
			this.logicWiggle.enabled = false;
			break;
		case "goInWaterBoss2":
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_JUMP_BURST_WATER_BOSS_FROM_WATER_ANIM);
			this.renderComponent.animView.gotoAndPlay(1);
			this.renderComponent.animView.isLooping = false;
			this.renderComponent.animView.addCallbackOnFrame(new Callback(this.onJump), 30);
			this.renderComponent.animView.addCallbackOnFrame(new Callback(this.onLandInWaterBoss), 83);
			this.physicComponent.vx = 0f;
			this.logicWiggle.enabled = false;
			break;
		case "fall":
			this.px = 0f;
			this.py = CameraFlash.mainCamera.startingPos.y - 260f;
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_LASER_SHOOT_FALL_ANIM);
			this.renderComponent.animView.gotoAndPlay(1);
			this.renderComponent.animView.isLooping = false;
			// totalFrames is read after setAnim, so the callback fires two frames before the end
			// of the fall animation.
			this.renderComponent.animView.addCallbackOnFrame(new Callback(this.onFallBig), this.renderComponent.animView.anim.totalFrames - 2);
			this.physicComponent.vx = 0f;
			this.logicWiggle.enabled = false;
			this.refresh();
			break;
		}
	}

	private void onFallBig()
	{
		// Matches the "mid" command, but adds two big waves, a colour flash and a splash as the
		// boss lands.
		this.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BOSS_VOLCAN_INTRO_BOSS_ANIM);
		this.renderComponent.animView.gotoAndPlay(1);
		this.renderComponent.animView.setScale(2f);
		this.renderComponent.animView.isLooping = false;
		this.logicStayOnStop.fakeWaveBig();
		this.logicStayOnStop.fakeWaveBig();
		this.renderComponent.animView.addCallbackOnFrame(new Callback(this.onIntro), 10);
		EffectFlashColor.create(16777215u, 5);
		this.physicComponent.vx = 0f;
		this.px = 0f;
		this.py = 300f;
		this.logicStayOnStop.animSplash();
		this.physicComponent.enabled = true;
		this.logicStayOnStop.enabled = true;
		this.logicWiggle.enabled = false;
		this.refresh();
	}

	private void animStretch()
	{
		// Starts the boss at scale 2.5 with a scale target of 2, and adds a partial fade.
		EffectScaleBackTo1 effectScaleBackTo = EffectScaleBackTo1.addToActor(this, 2.5f, 2.5f);
		effectScaleBackTo.scaleGotoX = 2f;
		effectScaleBackTo.scaleGotoY = 2f;
		EffectFadeOut.addToActorWithPrct(this, 30, 16777215u, 0.5f);
	}

	private void onIntro()
	{
		this.logicStayOnStop.animSplash();
		this.logicStayOnStop.fakeWaveMedium();
	}

	private void onLandInWater()
	{
		this.logicStayOnStop.landInWater();
		// 20 after landing, a BossVolcanRoundAtk is made at the boss's x on the camera view's
		// bottom edge.
		CallbackWaitEffect.addWaitCallbackToActor(this, new CallbackWithReturn<BossVolcanRoundAtk>(this.creatRound), 20f);
	}

	private void onLandInWaterBoss()
	{
		this.logicStayOnStop.landInWater();
	}

	private BossVolcanRoundAtk creatRound()
	{
		return new BossVolcanRoundAtk
		{
			px = this.px,
			py = CameraFlash.mainCamera.boundsFOV.bottom
		};
	}

	private void onJump()
	{
		this.logicStayOnStop.fakeWaveMedium();
	}

	public static BossVolcan create()
	{
		BossVolcan result = new BossVolcan();
		return result;
	}
}
