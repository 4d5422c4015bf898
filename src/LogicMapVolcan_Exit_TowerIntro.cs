/*
 * Drives a scripted camera sequence that ends by switching to the industry map. After
 * StartTowerIntro's wait, phases run in order: the camera pans to the camGotoTower marker while
 * zooming out, then pans to camGotoBoat while zooming in, then the boat animation plays to its
 * end, and a color fade leads to the map switch. EndPhase and StartNextPhase pass control back and
 * forth, with phase counting finished phases. Every frame the boat animation is also kept on the
 * water surface.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapVolcan_Exit_TowerIntro : ActorComponent
{
	private LogicMapVolcan_Exit logicMapVolcan_Exit;

	private LogicGotoFrame logicFrame_boatIntro;

	private GameEffect camFollowActor;

	private bool moving;

	private Point initialP;

	private Point gotoP;

	/// <summary>
	/// Progress of the current pan from 0 to 1; it can pass 1 on the last frame, and Mathf.Lerp
	/// clamps, so the camera ends exactly on gotoP.
	/// </summary>
	private float gotoLerp;

	/// <summary>
	/// Pan progress per second: 0.5 makes the tower pan last 2 seconds and 1 makes the boat pan
	/// last 1 second; the constructor's 0.25 is replaced before any use.
	/// </summary>
	private float lerpSpeed;

	private int phase;

	private MovieClip camGotoTower
	{
		get
		{
			return (MovieClip)base.actor.renderComponent.animView.anim.getChildByName("camGotoTower");
		}
	}

	private MovieClip camGotoBoat
	{
		get
		{
			return (MovieClip)base.actor.renderComponent.animView.anim.getChildByName("camGotoBoat");
		}
	}

	private MovieClip boat
	{
		get
		{
			return (MovieClip)this.logicFrame_boatIntro.visualMc.getChildByName("boat");
		}
	}

	public LogicMapVolcan_Exit_TowerIntro(LogicMapVolcan_Exit i_LogicMapVolcan_Exit, MovieClip i_Anim_BoatIntro)
	{
		this.logicMapVolcan_Exit = i_LogicMapVolcan_Exit;
		this.logicFrame_boatIntro = new LogicGotoFrame(1, i_Anim_BoatIntro);
		this.logicMapVolcan_Exit.actor.addComponent(this.logicFrame_boatIntro);
		this.logicFrame_boatIntro.invisibleOnFirstFrame = true;
		this.camFollowActor = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.EMPTY, 0f, 0f);
		this.moving = false;
		this.phase = 0;
		this.lerpSpeed = 0.25f;
	}

	/// <summary>
	/// camFollowActor is created on its own, not as a component of this actor, so it is destroyed
	/// here.
	/// </summary>
	public override void destroy()
	{
		base.destroy();
		if (this.camFollowActor != null)
		{
			this.camFollowActor.destroy();
		}
	}

	public override void update()
	{
		base.update();
		if (this.moving)
		{
			this.gotoLerp += this.lerpSpeed * Time.deltaTime;
			this.camFollowActor.px = Mathf.Lerp(this.initialP.x, this.gotoP.x, this.gotoLerp);
			this.camFollowActor.py = Mathf.Lerp(this.initialP.y, this.gotoP.y, this.gotoLerp);
			if (this.gotoLerp >= 1f)
			{
				this.EndPhase();
			}
		}
		// Keeps the boat animation 25 units below the water height sampled at the boat's x, in
		// every phase.
		this.logicFrame_boatIntro.visualMc.y = this.logicMapVolcan_Exit.fxWater.getYat(this.logicFrame_boatIntro.visualMc.x + this.boat.x) + 25f;
	}

	/// <summary>
	/// Reads phase before incrementing it, so the StartNextPhase it schedules sees the next number:
	/// after phase 0 it waits and starts the boat pan, after 1 it waits and starts the boat
	/// animation, after 2 it fades and switches map.
	/// </summary>
	private void EndPhase()
	{
		this.moving = false;
		if (this.phase == 0)
		{
			CallbackWaitEffect.addWaitCallbackToActor(base.actor, new Callback(this.StartNextPhase), 300f);
		}
		else if (this.phase == 1)
		{
			CallbackWaitEffect.addWaitCallbackToActor(base.actor, new Callback(this.StartNextPhase), 60f);
		}
		else if (this.phase == 2)
		{
			EffectFlashColorFadeIn.create(0u, 120, new Callback(this.FadeInComplete));
		}
		this.phase++;
	}

	private void StartNextPhase()
	{
		if (this.phase == 0)
		{
			this.moving = true;
			this.gotoLerp = 0f;
			this.lerpSpeed = 0.5f;
			this.initialP = new Point(CameraFlash.mainCamera.px, CameraFlash.mainCamera.py);
			this.gotoP = new Point(this.camGotoTower.x, this.camGotoTower.y);
			this.camFollowActor.px = this.initialP.x;
			this.camFollowActor.py = this.initialP.y;
			// The camera follows camFollowActor with no easing, so the lerp alone sets the pace of
			// the pan.
			this.logicMapVolcan_Exit.actorMapLogic.cameraLogic.follow.actorToFollow = this.camFollowActor;
			this.logicMapVolcan_Exit.actorMapLogic.cameraLogic.follow.easeX = 1f;
			this.logicMapVolcan_Exit.actorMapLogic.cameraLogic.follow.easeY = 1f;
			this.logicMapVolcan_Exit.actorMapLogic.cameraLogic.zoomAt(0.5f);
			this.logicMapVolcan_Exit.actorMapLogic.cameraLogic.zoomEase.ease = 0.0025f;
		}
		else if (this.phase == 1)
		{
			this.moving = true;
			this.gotoLerp = 0f;
			this.lerpSpeed = 1f;
			this.initialP = new Point(this.camFollowActor.px, this.camFollowActor.py);
			this.gotoP = new Point(this.camGotoBoat.x, this.camGotoBoat.y);
			this.camFollowActor.px = this.initialP.x;
			this.camFollowActor.py = this.initialP.y;
			this.logicMapVolcan_Exit.actorMapLogic.cameraLogic.follow.actorToFollow = this.camFollowActor;
			this.logicMapVolcan_Exit.actorMapLogic.cameraLogic.follow.easeX = 1f;
			this.logicMapVolcan_Exit.actorMapLogic.cameraLogic.follow.easeY = 1f;
			this.logicMapVolcan_Exit.actorMapLogic.cameraLogic.zoomAt(1f);
			this.logicMapVolcan_Exit.actorMapLogic.cameraLogic.zoomEase.ease = 0.01f;
		}
		else if (this.phase == 2)
		{
			// No pan in this phase; the animation reaching its last frame calls EndPhase.
			this.logicFrame_boatIntro.frame = this.logicFrame_boatIntro.visualMc.totalFrames;
			this.logicFrame_boatIntro.callbackOnReach = new Callback(this.EndPhase);
		}
	}

	private void FadeInComplete()
	{
		UI_Map uI_Map = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
		if (uI_Map != null)
		{
			uI_Map.SwitchMap(ModelMapEnum.MAP_INDUSTRY_ENTRY, 0u);
		}
	}

	public void StartTowerIntro()
	{
		this.phase = 0;
		CallbackWaitEffect.addWaitCallbackToActor(base.actor, new Callback(this.StartNextPhase), 30f);
		this.logicMapVolcan_Exit.fxWater.Finished();
	}
}
