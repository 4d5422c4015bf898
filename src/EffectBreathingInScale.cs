/*
 * Makes a clip breathe. Each update advances rot by rotSpeed and sets a uniform scale of
 * scaleStart + (sin(rot) + 1) * scaleDiff. With the defaults that is 1 to 1.2. When actorToMove is
 * set, its current animation clip replaces visual before each scaling.
 */
using UnityEngine;

public class EffectBreathingInScale : ActorComponent
{
	public float rot;

	private MovieClip visual;

	public Actor actorToMove;

	public float scaleStart = 1f;

	public float scaleDiff = 0.1f;

	public float rotSpeed = 1f;

	public EffectBreathingInScale(MovieClip pVisual)
	{
		this.visual = pVisual;
	}

	public override void update()
	{
		base.update();
		this.checkForActor();
		this.rot += this.rotSpeed;
		float scale = this.scaleStart + (MyMath.mySin(this.rot) + 1f) * this.scaleDiff;
		this.visual.scaleX = scale;
		this.visual.scaleY = scale;
	}

	private void checkForActor()
	{
		if (this.actorToMove == null)
		{
			return;
		}
		this.visual = this.actorToMove.renderComponent.animView.anim;
	}
}
