/*
 * Swims the friend horizontally toward a goal x while riding the water surface, and calls back on
 * arrival. Goto sets the goal, the callback and the animation, shows the sprite, and points the
 * map camera's follow at an empty helper effect. While followCamSpot is set, update keeps that
 * helper on the friend. Each update moves x toward the goal at speed per second. On reaching or
 * passing the goal, EndCourse snaps x to it, runs the callback once, hides the sprite and stops
 * moving the helper.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapParadise_FriendIdleWater : GameEffect
{
	private LogicMapParadise logicMapParadise;

	private float gotoX;

	private float gotoY;

	private Callback endCallback;

	public float speed;

	public GameEffect camFollowActor;

	public bool followCamSpot;

	public LogicMapParadise_FriendIdleWater(LogicMapParadise i_LogicMapParadise, MovieClip i_FriendMC)
	{
		this.logicMapParadise = i_LogicMapParadise;
		this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.FX_FRIEND_IDLEWATER_HAPPY);
		this.px = i_FriendMC.x;
		this.py = i_FriendMC.y;
		this.renderComponent.animView.anim.visible = false;
		this.speed = 100f;
		this.camFollowActor = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.EMPTY, 0f, 0f);
		this.followCamSpot = false;
	}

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
		if (this.endCallback != null)
		{
			if (this.gotoX > this.px)
			{
				this.px += this.speed * Time.deltaTime;
				if (this.px >= this.gotoX)
				{
					this.EndCourse();
				}
			}
			else
			{
				this.px -= this.speed * Time.deltaTime;
				if (this.px <= this.gotoX)
				{
					this.EndCourse();
				}
			}
			float yat = this.logicMapParadise.fxWater.getYat(this.px);
			// -3.40282347E+38f equals float.MinValue. When the water height matches it, the
			// vertical position is left alone.
			if (yat != -3.40282347E+38f)
			{
				// The target sits 20 above the surface, and y moves at most 1 unit per update
				// toward it without passing it; gaps of 1 or less are ignored. For example, with
				// py at 100 and gotoY at 97, py becomes 99.
				this.gotoY = yat - 20f;
				float distY = Mathf.Abs(this.gotoY - this.py);
				if (distY > 1f)
				{
					if (this.gotoY < this.py)
					{
						this.py = Mathf.Clamp(this.py - 1f, this.gotoY, float.MaxValue);
					}
					else
					{
						this.py = Mathf.Clamp(this.py + 1f, float.MinValue, this.gotoY);
					}
				}
			}
		}
		if (this.followCamSpot)
		{
			this.camFollowActor.px = this.px;
			this.camFollowActor.py = this.py;
		}
	}

	private void EndCourse()
	{
		this.px = this.gotoX;
		this.endCallback.DoCallback();
		this.endCallback = null;
		this.renderComponent.animView.anim.visible = false;
		this.followCamSpot = false;
	}

	public void Teleport(float x, float y)
	{
		this.px = x;
		this.py = y;
		// Setting the goal to the new spot means nothing moves until Goto is called.
		this.gotoX = x;
		this.gotoY = y;
	}

	public void Goto(float i_gotoX, Callback i_EndCallback, ModelFlashAnimation anim)
	{
		this.gotoX = i_gotoX;
		this.endCallback = i_EndCallback;
		this.renderComponent.animView.anim.visible = true;
		this.renderComponent.setAnim(anim);
		this.followCamSpot = true;
		this.logicMapParadise.actorMapLogic.cameraLogic.follow.actorToFollow = this.camFollowActor;
		this.logicMapParadise.actorMapLogic.cameraLogic.follow.easeX = 0.01f;
		this.logicMapParadise.actorMapLogic.cameraLogic.follow.easeY = 0.01f;
		this.logicMapParadise.logicCamStatic.enabled = false;
	}
}
