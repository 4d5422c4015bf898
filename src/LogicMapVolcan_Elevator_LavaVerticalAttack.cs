/*
 * Lava jump attack on the elevator map. The constructor adds the attack to the map's actor and
 * plays a jump animation 190 below the bottom node. At frame 90 of that animation, frame callbacks
 * are added for a landing at frame 157 and for the last frame. The landing makes a wave at the
 * node's x, shakes the camera, flashes white and spawns a large splash. The last frame calls the
 * end callback. On every update, a hero at or below the lava surface makes the map rewind.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;


public class LogicMapVolcan_Elevator_LavaVerticalAttack : ActorComponent {

	float easeSpeed = 1;
	private LogicMapVolcan_Elevator logicMap;
	private Callback endCallback;
	private FxWaterMap fxWater;
	private float moveLerp;
	private bool IN;
	private bool DELAYREWIND;
	private bool OUT;
	private EffectShakeConstant constantShake;
	private List<FxWaterSlice> allWaterSlices;
	private bool InRewind;
	private float delayRewind;
	private MetaMapNode nodeBottom;
	private GameEffectPlayOnce fx;

	public LogicMapVolcan_Elevator_LavaVerticalAttack(LogicMapVolcan_Elevator i_LogicMap,MetaMapNode pNodeBottom, MetaMapNode nodeTop, FxWaterMap i_FXWater, Callback i_EndCallback)
    {
		nodeBottom = pNodeBottom;
		logicMap = i_LogicMap;
		logicMap.actor.addComponent(this);
		endCallback = i_EndCallback;
		fxWater = i_FXWater;
		fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.FX_VOLCAN_ELEVATOR_FLOWER_JUMP, nodeBottom.x, nodeBottom.y + 190);
		fx.renderComponent.animView.addCallbackOnFrame(new Callback(LavaStart), 90);
		moveLerp = 0;
		IN = false;
		OUT = false;
		DELAYREWIND = false;
		InRewind = false;
	}

    public override void destroy()
    {
        base.destroy();
		fx = null;
    }

	void LavaStart()
    {
		IN = true;
		// These callbacks are only registered once frame 90 is reached, so the landing and end
		// events follow LavaStart.
		LogicCallbackOnFrame.addCallbackOnFrame(fx, new Callback(onLandInWater), 157, fx.renderComponent.animView.anim);
		LogicCallbackOnFrame.addCallbackOnFrame(fx, new Callback(onEnd), fx.renderComponent.animView.anim.totalFrames - 1, fx.renderComponent.animView.anim);
		fxWater.fakeWaveMedium(nodeBottom.x);
	}

	void onLandInWater () {
		fxWater.fakeWaveMedium(nodeBottom.x);
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 50, 50);
		EffectFlashColor.createWithAlpha (0xFFFFFF, 0.25f, 60);

		// The local fx hides the field; this.fx is the jump animation, and the splash is placed
		// 200 below it.
		GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.FX_VOLCANO_BIG_SPLASH_BOAT_LAND_ANIM, this.fx.px, this.fx.py+200);
		// Doubled in size and played at 60 fps.
		fx.renderComponent.animView.setScale (2);
		fx.renderComponent.animView.fps = 60;
	}

	void onEnd () {
		fx = null;
		if (endCallback != null) endCallback.call();
	}

    public override void update()
    {
        base.update();
		Hero hero = logicMap.actorMapLogic.heroCursor;
		// Y grows downward, so py at or past the surface y means the hero has touched the lava.
		if (hero.py >= fxWater.getYat (hero.px)) {
			logicMap.Rewind ();
			return;
		}

    }

	public void Rewind () {
		InRewind = true;
		OUT = false;
		DELAYREWIND = true;
		// Only sets flags and a delay of 2; no motion is started here.
		delayRewind = 2;
	}

	private void BackToNormalWaves()
    {
		for(int i = 0; i < allWaterSlices.Count; i++)
        {
			allWaterSlices[i].canFollowWave = true;
		}
	}	

	float getY (int sliceIndex, FxWaterSlice waterSlice) {
		
		float offset = Mathf.Abs (sliceIndex) * 50;
		float targetY = -200 + offset;
		if (IN) {
			float ch = targetY - waterSlice.posOnWave;
			return easeOut (moveLerp*10, waterSlice.posOnWave, ch, 10);
		} else {
			float ch = waterSlice.posOnWave - targetY;
			return easeIn (moveLerp*10, targetY, ch, 10);
		}
	}

	float easeOut (float t, float b, float c, float d) {
		t /= d;
		return -c * t*(t-2) + b;
	}

	float easeIn (float t, float b, float c, float d) {
		t /= d;
		return c*t*t + b;
	}
}
