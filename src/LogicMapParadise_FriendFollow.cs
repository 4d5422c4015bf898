/*
 * Moves the friend sprite after the hero cursor, aiming at a point 60 left of the cursor and 50
 * above it. Each update, if that point is more than 100 away, the walk animation plays at 60 fps
 * and the sprite moves toward a goal. The goal is maxPos when the point is at or past maxPos.x;
 * otherwise it is the spot 100 short of the point along the line from the sprite. Within 100, the
 * animation drops to 30 fps and the sprite stays where it is. Teleport resets the position, the
 * limit clip and the animation, and makes the sprite visible.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;

public class LogicMapParadise_FriendFollow : GameEffect
{
	private LogicMapParadise logicMapParadise;

	private MovieClip maxPos;

	private float gotoX;

	private float gotoY;

	private Vector2 moveVector;

	private float speed;

	public LogicMapParadise_FriendFollow(LogicMapParadise i_LogicMapParadise, float startX, float startY, MovieClip i_MaxPos)
	{
		this.logicMapParadise = i_LogicMapParadise;
		this.maxPos = i_MaxPos;
		this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_FRIEND_WALK_HAPPY);
		this.px = startX;
		this.py = startY;
		// These start at extreme values, and update rewrites both before reading them.
		this.gotoX = float.MinValue;
		this.gotoY = float.MaxValue;
		this.moveVector = default(Vector2);
		this.speed = 45f;
	}

	public void Teleport(float x, float y, MovieClip i_MaxPos, ModelFlashAnimation anim)
	{
		this.maxPos = i_MaxPos;
		this.px = x;
		this.py = y;
		this.renderComponent.animView.setAnim(anim);
		this.Show();
	}

	public override void update()
	{
		base.update();
		float targetX = this.logicMapParadise.actorMapLogic.heroCursor.px - 60f;
		float targetY = this.logicMapParadise.actorMapLogic.heroCursor.py - 50f;
		float magnitude = new Vector2(targetX - this.px, targetY - this.py).magnitude;
		if (magnitude > 100f)
		{
			if (!this.renderComponent.animView.isPlaying)
			{
				this.renderComponent.animView.fps = 60f;
				this.renderComponent.animView.play();
			}
			if (targetX >= this.maxPos.x)
			{
				this.gotoX = this.maxPos.x;
				this.gotoY = this.maxPos.y;
			}
			else
			{
				Vector2 backOff = new Vector2(this.px - targetX, this.py - targetY);
				backOff.Normalize();
				backOff *= 100f;
				this.gotoX = targetX - backOff.x;
				this.gotoY = targetY - backOff.y;
			}
			this.moveVector.x = this.gotoX - this.px;
			this.moveVector.y = this.gotoY - this.py;
			if (this.px != this.gotoX || this.py != this.gotoY)
			{
				// Under 5 units away the sprite snaps to the goal instead of taking another scaled
				// step.
				if (this.moveVector.magnitude < 5f)
				{
					this.px = this.gotoX;
					this.py = this.gotoY;
				}
				else
				{
					// Speed grows with distance: 45 plus half the gap, so at 200 away the sprite
					// moves 145 units per second.
					float moveSpeed = this.speed + this.moveVector.magnitude * 0.5f;
					this.moveVector.Normalize();
					this.px += this.moveVector.x * (moveSpeed * Time.deltaTime);
					this.py += this.moveVector.y * (moveSpeed * Time.deltaTime);
				}
			}
		}
		else
		{
			this.renderComponent.animView.fps = 30f;
		}
	}

	public void Hide()
	{
		this.renderComponent.animView.anim.visible = false;
	}

	public void Show()
	{
		this.renderComponent.animView.anim.visible = true;
	}
}
