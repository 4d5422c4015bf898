/*
 * Runs the intro map. start builds the node trail, attaches a music and a light component, and
 * creates a water effect behind the map. Each update eases that water toward a level tied to the
 * hero cursor, and four delayed callbacks raise the wave rotation speed step by step. The
 * node-entry triggers set in buildGraph change the camera near the end of the trail. On the final
 * node they hand control to the hero, fade it out and then launch it.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;

public class LogicMapParadiseIntro : LogicMap
{
	private FxWater fxWater;

	private DEPRECATED_LogicMusicParadiseIntro logicMusic;

	private LogicLightParadiseIntro logicLight;

	public MetaMapNodeTrail nodeTrail;

	public override void start()
	{
		base.start();
		this.buildGraph();
		this.logicMusic = (this.actor.addComponent(new DEPRECATED_LogicMusicParadiseIntro()) as DEPRECATED_LogicMusicParadiseIntro);
		// The light component is given the map's effect layer.
		this.logicLight = (this.actor.addComponent(new LogicLightParadiseIntro(this.actorMapLogic.fxMap)) as LogicLightParadiseIntro);
		this.fxWater = new FxWater(CameraFlashContainers.instance.backgroundVisual, true, 100f, 50f);
		this.fxWater.py = 400f;
		this.fxWater.sendBehindMap();
		// The water gets a physics component with zero vertical speed and zero gravity, so its
		// height changes only through the easing in update.
		this.fxWater.physicComponent = PhysicComponent.addToActor(this.fxWater);
		this.fxWater.physicComponent.vy = 0f;
		this.fxWater.physicComponent.gravY = 0f;
		this.fxWater.waterSliceId = ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_BLACK_ANIM;
		this.actorMapLogic.controlFromMap.speedNormal = 6f;
		// The hero cursor gets LogicHigherThanWater here, and every friend gets it in
		// logicWaterOnFriends.
		this.actorMapLogic.heroCursor.addComponent(new LogicHigherThanWater());
		this.actorMapLogic.cameraLogic.zoomEase.ease = 0.0005f;
		this.actorMapLogic.cameraLogic.zoomAt(0.75f);
		this.logicWaterOnFriends();
		this.fxWater.waterRotate.yDistance = 100f;
		EffectFlashColor.create(16777215u, 300);
		// Four delayed callbacks, at 4000, 5000, 8000 and 11000, set the wave rotation speed to 2,
		// 3, 4 and 5 in turn.
		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor(this.actor, new Callback<int>(this.setStep, 1), 4000f, true);
		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor(this.actor, new Callback<int>(this.setStep, 2), 5000f, true);
		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor(this.actor, new Callback<int>(this.setStep, 3), 8000f, true);
		Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallbackToActor(this.actor, new Callback<int>(this.setStep, 4), 11000f, true);
	}

	private void logicWaterOnFriends()
	{
		for (int i = 0; i < this.actorMapLogic.friendsManager.getNumFriends(); i++)
		{
			Actor actor = this.actorMapLogic.friendsManager.friends[i];
			actor.addComponent(new LogicHigherThanWater());
		}
	}

	public override void update()
	{
		base.update();
		// The target is the hero's py plus 300, capped by a music level of 2000 minus 1000 times
		// the progress. Because the water only moves when the target is below its current py, its
		// py only ever decreases, closing 1% of the gap per update. Example: the progress is 0, so
		// the level is 2000. With hero py -500 the target is -200, and water at 400 moves by (-200
		// - 400) * 0.01 = -6.
		int targetY = (int)(this.actorMapLogic.heroCursor.py + 300f);
		int musicLevelY = (int)(this.logicMusic.musicProgressionPrct() * -1000f);
		musicLevelY += 2000;
		targetY = (int)MathFlash.min((float)targetY, (float)musicLevelY);
		if ((float)targetY < this.fxWater.py)
		{
			this.fxWater.py += ((float)targetY - this.fxWater.py) * 0.01f;
		}
	}

	private void setStep(int i)
	{
		// Values other than 1 to 4 leave the speed unchanged.
		switch (i)
		{
		case 1:
			this.fxWater.waveRotate.speedRotY = 2f;
			break;
		case 2:
			this.fxWater.waveRotate.speedRotY = 3f;
			break;
		case 3:
			this.fxWater.waveRotate.speedRotY = 4f;
			break;
		case 4:
			this.fxWater.waveRotate.speedRotY = 5f;
			break;
		}
	}

	protected void buildGraph()
	{
		this.nodeTrail = base.createTrailOfNodeWithPrefix("node");
		// The hero starts on the trail's last node. The triggers watch index 1 and index 0.
		this.metaMapGraph.startingNode = this.nodeTrail.getLast();
		LogicEnterNode enterNode = new LogicEnterNode(this.nodeTrail.getAt(1));
		this.logicEnterNodes.addLogicEnternode(enterNode);
		enterNode.callbackOnReached.addCallback(new Callback(this.onReachSecondLastNode));
		LogicEnterNode enterNode2 = new LogicEnterNode(this.nodeTrail.getFirst());
		this.logicEnterNodes.addLogicEnternode(enterNode2);
		enterNode2.callbackOnReached.addCallback(new Callback(this.onReachLastNode));
	}

	private void onReachSecondLastNode()
	{
		this.actorMapLogic.cameraLogic.zoomEase.ease = 0.0005f;
		this.actorMapLogic.cameraLogic.follow.offsetY = -300f;
		this.actorMapLogic.cameraLogic.follow.easeY = 0.02f;
		this.actorMapLogic.cameraLogic.zoomAt(0.6f);
		// Switching the light's alpha toggle off happens together with the camera zooming out to
		// 0.6 and following 300 above.
		this.logicLight.logicAlphaOnOff.isOn = false;
	}

	private void onReachLastNode()
	{
		// Map navigation stops, the hero's own control and a gravity of 0.1 take over, and after a
		// wait of 3 waitABit sets a vertical speed of -8, opposite in sign to the gravity.
		this.actorMapLogic.controlFromMap.enabled = false;
		this.actorMapLogic.heroCursor.controlComponent.enabled = true;
		this.actorMapLogic.heroCursor.physicComponent.gravY = 0.1f;
		EffectFadeOut.addToActor(this.actorMapLogic.heroCursor, 30, 16777215u);
		CallbackWaitEffect.addWaitCallbackToActor(this.actor, new Callback(this.waitABit), 3f);
	}

	private void waitABit()
	{
		this.actorMapLogic.heroCursor.physicComponent.vy = -8f;
	}
}
