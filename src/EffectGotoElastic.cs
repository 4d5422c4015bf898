/*
 * Moves an actor from its current position to the point in to along an elastic in-out curve driven
 * by a progress value prct. start captures the start point and the offset once, and each update
 * advances prct by prctMod and places the actor on the curve. When prct reaches 1 the actor is
 * snapped exactly onto to.
 */
using UnityEngine;
public class EffectGotoElastic : ActorComponent
{
	public float prct;

	public float prctMod;

	public Point to = new Point();

	public Point from = new Point();

	public Point delta = new Point();

	public EffectGotoElastic()
	{
		prct = 0f;
		prctMod = 0.05f;
	}

	public override void start()
	{
		base.start();
		startGoto();
	}

	public void startGoto()
	{
		// Progress restarts at 0 and the offset is measured from where the actor stands now, so to
		// must already hold the target.
		prct = 0f;
		from.x = actor.px;
		from.y = actor.py;
		delta.x = to.x - from.x;
		delta.y = to.y - from.y;
	}

	public override void update()
	{
		base.update();
		// With prctMod 0.05, prct reaches 1 after about 20 updates. The component is not removed
		// after that, so later updates keep snapping the actor onto to.
		prct += prctMod;
		actor.px = (float)Easing.easeInOutElastic(prct, from.x, delta.x, 1f, 0f, 0.75);
		actor.py = (float)Easing.easeInOutElastic(prct, from.y, delta.y, 1f, 0f, 0.0);
		if (prct >= 1f)
		{
			actor.px = to.x;
			actor.py = to.y;
		}
	}

	public static EffectGotoElastic addToActor(Actor actor, float x, float y)
	{
		EffectGotoElastic effectGotoElastic = new EffectGotoElastic();
		// The target is set before the component is attached, so it is in place when start reads
		// it.
		effectGotoElastic.to.x = x;
		effectGotoElastic.to.y = y;
		actor.addComponent(effectGotoElastic);
		return effectGotoElastic;
	}
}
