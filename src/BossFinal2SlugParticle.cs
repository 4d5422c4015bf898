/*
 * Draws a drop effect held on a circle around a movie clip until frame 61 of its animation, then
 * lets it fall and fade. The constructor picks an angle and size from the boss's metaSpawn. While
 * gravity is not positive, each update snaps the drop to its point on the circle and stores that
 * step in vx and vy. startFalling gives it gravity and carries the last horizontal step on as
 * velocity, so a drop swept along by a moving clip keeps drifting that way.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;

public class BossFinal2SlugParticle : GameEffect
{
	private ModelFlashAnimation modelAnim;

	private MovieClip mcAttached;

	private BossFinal2 boss;

	/// <summary>
	/// Index into the boss's metaSpawn draws, advanced once per draw.
	/// </summary>
	private int offset;

	private float rotation;

	private float vx;

	private float vy;

	/// <summary>
	/// The constructor overwrites this 255 with 128 before any use.
	/// </summary>
	private float distance = 255f;

	public BossFinal2SlugParticle(BossFinal2 pBoss, MovieClip pMcAttached)
	{
		this.boss = pBoss;
		this.mcAttached = pMcAttached;
		this.modelAnim = this.getRandomAnim();
		this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, this.modelAnim);
		this.renderComponent.animView.isLooping = false;
		this.physicComponent = PhysicComponent.addToActor(this);
		// Angle between 45 and 135; a draw of 0.5 gives 90.
		this.rotation = MyMath.randomFromMetaSpawn(this.boss.metaSpawn, this.offset++) * 90f + 45f;
		this.distance = 128f;
		// The radius follows the clip's scale: scaleX 0.5 gives 64.
		this.distance *= this.mcAttached.scaleX;
		this.renderComponent.animView.setScale(0.25f + MyMath.randomFromMetaSpawn(this.boss.metaSpawn, this.offset++) * 0.25f);
		this.renderComponent.animView.anim.alpha = 0.5f;
		this.refreshPosition();
	}

	private ModelFlashAnimation getRandomAnim()
	{
		return ModelFlashAnimationEnum.FX_BOSS_FINAL_BOSS_2_DROP2_ANIM;
	}

	public override void destroy()
	{
		base.destroy();
	}

	public override void start()
	{
		base.start();
		// Frame 61 is where the drop stops following the clip and begins to fall.
		this.renderComponent.animView.addCallbackOnFrame(new Callback(this.startFalling), 61);
	}

	private void startFalling()
	{
		this.physicComponent.gravY = 0.05f + MyMath.randomFromMetaSpawn(this.boss.metaSpawn, this.offset++) * 0.05f;
		// Half the last per-frame step, clamped to ±10. A step of 30 gives 15, which clamps to 10.
		this.physicComponent.vx = Utils.minMax(this.vx * 0.5f, -10f, 10f);
		LogicFadeInAlphaToDestroy logicFadeInAlphaToDestroy = LogicFadeInAlphaToDestroy.addToActor(this);
		logicFadeInAlphaToDestroy.wait = 60f;
		logicFadeInAlphaToDestroy.alpha = 0.5f;
		logicFadeInAlphaToDestroy.alphaFadeSpeed = 0.1f;
	}

	public override void update()
	{
		base.update();
		// Positive gravity is set only by startFalling, so this snapping stops once falling
		// begins.
		if (this.physicComponent.gravY <= 0f)
		{
			this.refreshPosition();
		}
	}

	private bool hasToDropGravity()
	{
		return this.modelAnim.isEquals(ModelFlashAnimationEnum.FX_BOSS_FINAL_BOSS_2_DROP1_ANIM);
	}

	private void refreshPosition()
	{
		float targetX = this.mcAttached.x + MyMath.myCos(this.rotation) * this.distance;
		float targetY = this.mcAttached.y + MyMath.mySin(this.rotation) * this.distance;
		// vx holds the displacement of this snap, read by startFalling as the release speed.
		this.vx = targetX - this.px;
		this.vy = targetY - this.py;
		this.px = targetX;
		this.py = targetY;
	}
}
