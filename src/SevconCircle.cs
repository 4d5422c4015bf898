/*
 * Enemy driven by string messages: receiveMessage turns commands into pulses, ring shots, charging
 * beams and movement along an orbit set by EffectRotateWithTween. A new circle destroys itself if
 * another already exists. Each update pulls every Wheel and FxLineOfRoundSpikes actor a tenth of
 * the way towards it. Beams are SevconChargingBeam components on this actor; when one ends, onEnd
 * fires a shot, a camera shake and a kick back, and after a music rewind all beams are removed and
 * movement is stopped.
 */
using System.Collections.Generic;

using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;
using UnityEngine;


public class SevconCircle : Spawn
{
	private int offset;

	private EffectRotateWithTween effectTween;

	private VectorFlash<Actor> pTemp = new VectorFlash<Actor>();

	private static Dictionary<string, int> gp;

	public SevconCircle() {
		doNotDestroyFlag = true;
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_3_ANIM);
		effectTween = new EffectRotateWithTween();
		effectTween.xDistance = 300f;
		effectTween.yDistance = 200f;
		effectTween.speedRotX = 0.5f;
		effectTween.speedRotY = 1f;
		// The tween starts at and aims for 0; move, moveFast and stopMove later change its goal.
		effectTween.tween.gotoValue = 0f;
		effectTween.tween.value = 0f;
		effectTween.tween.ease = 0.001f;
		addComponent(effectTween);
		// The check runs after this circle joined the enemy manager, so the circle counts itself.
		destroyIfOtherCircle();
	}

	private void destroyIfOtherCircle()
	{
		if (hasOtherCircle())
		{
			destroy();
		}
	}

	public bool hasOtherCircle()
	{
		VectorFlash<Actor> vectorFlash = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(SevconCircle), new VectorFlash<Actor>());
		// More than one circle in the manager means another already exists: with an old one and
		// this one the count is 2, and the newcomer destroys itself.
		if (vectorFlash.Length > 1)
		{
			SevconCircle sevconCircle = vectorFlash[0] as SevconCircle;
			if (sevconCircle != null)
			{
				return true;
			}
		}
		return false;
	}

	public override void start()
	{
		base.start();
		// Hooks the rewind logic found on the game scene's logic manager; the start-of-rewind
		// handler does nothing.
		LogicRewindMusic logicRewind = getLogicRewind();
		logicRewind.callbackOnRewind.addCallback(new Callback(onStartRewind));
		logicRewind.callbackAfterRewind.addCallback(new Callback(onRewindFinished));
	}

	public LogicRewindMusic getLogicRewind()
	{
		LogicRewindMusic result = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicRewindMusic)) as LogicRewindMusic;
		return result;
	}

	private void onStartRewind()
	{
	}

	private void onRewindFinished()
	{
		// After a rewind the orbit goal is reset to 0 and gotoQuick is called, and every charging
		// beam held by the enemy manager is removed.
		effectTween.tween.gotoValue = 0f;
		effectTween.tween.ease = 0.01f;
		effectTween.tween.gotoQuick();
		VectorFlash<ActorComponent> vectorFlash = MainGame.instance.gameSceneManager.gameScene.enemyManager.appendAllInstanceOfComponent(typeof(SevconChargingBeam), new VectorFlash<ActorComponent>());
		for (int i = 0; i < vectorFlash.length; i++)
		{
			vectorFlash[i].destroyAndRemoveFromActor();
		}
	}

	public override void setRandomPos()
	{
	}

	public override void update()
	{
		base.update();
		checkToUpdateWheel();
	}

	private void checkToUpdateWheel()
	{
		// pTemp is emptied and refilled, so one list is reused on every update.
		while (pTemp.Length > 0)
		{
			pTemp.pop();
		}
		pTemp = MainGame.instance.gameSceneManager.gameScene.enemyManager.appendAllInstanceOf(typeof(Wheel), pTemp);
		pTemp = MainGame.instance.gameSceneManager.gameScene.enemyManager.appendAllInstanceOf(typeof(FxLineOfRoundSpikes), pTemp);
		for (int i = 0; i < pTemp.length; i++)
		{
			Actor actor = pTemp[i];
			// Each pulled actor covers a tenth of its remaining distance per update: 100 units
			// away it moves 10, leaving 90.
			actor.px += (px - actor.px) * 0.1f;
			actor.py += (py - actor.py) * 0.1f;
		}
	}

	public override void receiveMessage(string str)
	{
		// Only the text before the first underscore picks the command, so charge_2 acts as charge;
		// unknown commands are ignored.
		string[] array = str.Split('_');
		string text = array[0];
		switch (text)
		{
		case "pulse":
			pulse();
			break;
		case "shoot":
			shoot();
			break;
		case "charge":
			chargeBeam();
			break;
		case "move":
			move();
			break;
		case "moveFast":
			// moveFast sets a higher orbit goal of 1.5 with ease 0.005; stopMove brings the goal
			// back to 0.
			effectTween.tween.gotoValue = 1.5f;
			effectTween.tween.ease = 0.005f;
			break;
		case "stopMove":
			effectTween.tween.gotoValue = 0f;
			effectTween.tween.ease = 0.01f;
			break;
		case "fadeToDestroy":
			LogicFadeInAlphaToDestroy.addToActor(this);
			break;
		}
	}

	private void shoot()
	{
		pulse();
		shootAmmo();
	}

	private void move()
	{
		effectTween.tween.gotoValue = 1f;
	}

	private void pulse()
	{
		GameEffectPlayOnce gameEffectPlayOnce = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_RIPPLE_SINGLE_PINK_ANIM, px, py);
		gameEffectPlayOnce.renderComponent.animView.anim.alpha = 0.25f;
		// The circle jumps to 3.5 times its size and eases back, and a second, smaller ripple
		// follows through the timer after 250.
		EffectScaleBackTo1 effectScaleBackTo = EffectScaleBackTo1.addToActor(this, 3.5f, 3.5f);
		effectScaleBackTo.ease = 0.05f;
		CallbackTimerEffect.addWaitCallFctToActor(this, pulseSmaller, 250f, true);
	}

	private void pulseSmaller()
	{
		GameEffectPlayOnce gameEffectPlayOnce = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_RIPPLE_SINGLE_PINK_ANIM, px, py);
		gameEffectPlayOnce.renderComponent.animView.anim.alpha = 0.25f;
		gameEffectPlayOnce.renderComponent.animView.setScale(0.75f);
	}

	private void chargeBeam()
	{
		// offset is shared with shootAmmo and grows on each draw, so each beam and each shot asks
		// randomFromMetaSpawn for a new index.
		SevconChargingBeam sevconChargingBeam = new SevconChargingBeam(MyMath.randomFromMetaSpawn(metaSpawn, offset++));
		sevconChargingBeam.callbackOnEnd = new Callback<SevconChargingBeam>(onEnd, sevconChargingBeam);
		addComponent(sevconChargingBeam);
	}

	private void onEnd(SevconChargingBeam beam)
	{
		pulseSmaller();
		EffectScaleBackTo1 effectScaleBackTo = EffectScaleBackTo1.addToActor(this, 3.5f, 3.5f);
		effectScaleBackTo.ease = 0.1f;
		shootAmmo();
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 5f, 5f);
		// The kick goes opposite the beam: a beam at 90 degrees pushes the visual 15 units along
		// 270 degrees.
		float f = beam.rotation + 180f;
		EffectKickBackUI.addToActor(this, renderComponent.animView.anim, MyMath.myCos(f) * 15f, MyMath.mySin(f) * 15f);
	}

	private void shootAmmo()
	{
		WeaponCircleComponent weaponCircleComponent = WeaponCircleComponent.addWeaponCircleToActor(this);
		// Six SevconAmmo in a ring at speed 4, turned by the random number times 360 degrees.
		weaponCircleComponent.ammoNum = 6f;
		weaponCircleComponent.rotOffset = MyMath.randomFromMetaSpawn(metaSpawn, offset++) * 360f;
		weaponCircleComponent.circleVelocity = 4f;
		weaponCircleComponent.ammoClass = typeof(SevconAmmo);
		weaponCircleComponent.shoot(0f, 0f);
	}

	public static SevconCircle create()
	{
		SevconCircle result = new SevconCircle();
		return result;
	}
}
