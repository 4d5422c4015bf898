/*
 * Runs one charge effect on the actor it is added to. A round-spike actor starts far out along a
 * random direction, spins around and closes in on the actor while it shrinks and fades, and a line
 * animation on the actor points at it and shortens. The constructor fixes the direction, start
 * builds the spike, the rotate effect and the render, and update calls refresh each frame to place
 * everything from the tween value. When the tween reaches 1, onEnd removes this component,
 * destroys the spike and calls callbackOnEnd.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;


public class SevconChargingBeam : ActorComponent
{
	public float rotation;

	public RoundSpikes spike;

	public TweenNumberComponent tweenNumber;

	private float randomNumber;

	public Callback callbackOnEnd;

	public RenderComponent renderComponent;

	public float scale = 1f;

	public float rotDist = 750f;

	private EffectRotate effectRotate;

	public Point v = new Point();

	public MovieClip beamMc
	{
		get
		{
			return renderComponent.animView.anim.getChildByName("beamMc") as MovieClip;
		}
	}

	public DisplayObject beamMcChild
	{
		get
		{
			return beamMc.getChildAt(0);
		}
	}

	/// <summary>
	/// The random number sets the direction as a fraction of a full turn, so 0.25 gives 90 degrees;
	/// the tween runs from 0 towards 1, and its value drives refresh.
	/// </summary>
	public SevconChargingBeam(float pRandomNumber)
	{
		randomNumber = pRandomNumber;
		rotation = randomNumber * 360f;
		tweenNumber = new TweenNumberComponent();
		tweenNumber.gotoValue = 1f;
		tweenNumber.value = 0f;
		tweenNumber.ease = 0.0027777778f;
	}

	public override void start()
	{
		base.start();
		// v is the unit direction along which the spike starts, and the base scale grows with the
		// random number: 0.5 gives 1.5.
		v.x = MyMath.myCos(rotation);
		v.y = MyMath.mySin(rotation);
		scale = randomNumber + 1f;
		spike = RoundSpikes.create();
		spike.modelFlashAnim = Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_3_ANIM;
		spike.px = actor.px;
		spike.py = actor.py;
		// Removes the spike's LogicDestroyOutsideOfCamBounds component; refresh places the spike
		// up to 1280 units from the actor at the start of the charge.
		LogicDestroyOutsideOfCamBounds logicDestroyOutsideOfCamBounds = spike.getComponent<LogicDestroyOutsideOfCamBounds>();
		logicDestroyOutsideOfCamBounds.destroyAndRemoveFromActor();
		spike.autoUpdateFromWidth = true;
		spike.autoUpdateColliderMultiplier = 1.2f;
		// The tween is attached to the spike and stays off until startMoving; its callbackOnReach
		// is set to onEnd below.
		spike.addComponent(tweenNumber);
		tweenNumber.enabled = false;
		// The rotate effect is disabled so it never moves the spike on its own; refresh drives it
		// by hand each frame.
		effectRotate = EffectRotate.addToActorAdvanced(spike, rotDist, rotDist, 5f, 5f);
		effectRotate.enabled = false;
		tweenNumber.callbackOnReach = new Callback(onEnd);
		startMoving();
		// renderComponent is created last and refresh reads it, so refresh must not run before
		// start has finished.
		renderComponent = RenderComponent.addToActor(actor, CameraFlashContainers.instance.ammoVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_LINECHARGING_ANIM);
		renderComponent.animView.rotation = rotation;
	}

	public override void destroy()
	{
		base.destroy();
		if (spike != null)
		{
			spike.destroy();
		}
		if (renderComponent != null)
		{
			renderComponent.destroyAndRemoveFromActor();
			renderComponent = null;
		}
	}

	public void startMoving()
	{
		tweenNumber.enabled = true;
	}

	/// <summary>
	/// Removes this component, destroys the spike, then notifies the owner; SevconCircle uses this
	/// to fire its response.
	/// </summary>
	private void onEnd()
	{
		destroyAndRemoveFromActor();
		spike.destroy();
		if (callbackOnEnd != null)
		{
			callbackOnEnd.call();
		}
	}

	public override void update()
	{
		base.update();
		refresh();
	}

	public override void refresh()
	{
		base.refresh();
		// remaining runs from 1 down to 0 as the charge completes. The spike closes in from 1280 units,
		// its scale drops from 4x to 1x of scale, and it fades. Worked example: value 0.5 and
		// scale 1.5 give a distance of 640 and a spike scale of 3.75.
		float remaining = 1f - tweenNumber.value;
		float spikeScale = scale * (1f + remaining * 3f);
		// The previous rotation offset is cancelled before the base position is set, and update
		// then adds a new offset; the distances set below are used by the next frame's update.
		effectRotate.cancelPreviousChanges();
		spike.px = actor.px + remaining * v.x * 1280f;
		spike.py = actor.py + remaining * v.y * 1280f;
		effectRotate.update();
		spike.renderComponent.animView.setScale(spikeScale);
		effectRotate.xDistance = rotDist * remaining;
		effectRotate.yDistance = rotDist * remaining;
		Utils.setColorUnity255(spike.renderComponent.animView.anim, 255f, 255f, 255f, remaining);
		// The beam length follows remaining and shrinks to zero as the spike arrives.
		beamMcChild.scaleX = remaining * 1.3168725f;
		// The beam's height scale copies the width scale of the whole animation.
		beamMcChild.scaleY = renderComponent.animView.anim.scaleX;
		// Aims the beam from the actor towards the spike's current, rotated position.
		renderComponent.animView.rotation = MyMath.GetRotationFromVelocity(spike.px - actor.px, spike.py - actor.py);
	}

	public static SevconChargingBeam addToActor(Actor actor, float randomNumber)
	{
		SevconChargingBeam sevconChargingBeam = new SevconChargingBeam(randomNumber);
		actor.addComponent(sevconChargingBeam);
		return sevconChargingBeam;
	}
}
