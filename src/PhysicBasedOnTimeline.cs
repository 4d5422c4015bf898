/*
 * Scales the base physic speed by how long the last frame took relative to a 60 fps frame, so
 * movement follows elapsed time.
 */
using UnityEngine;

public class PhysicBasedOnTimeline : PhysicComponent {

	const float TIME_PER_FRAME = 16.666666f;
	private float timeLastFrame = 0;
	private float timeDelta = 0;

	public PhysicBasedOnTimeline() : base() {

	}

	public override void update() {
		base.update();
		updateDelta(FlashUtils.myGetTime());
	}

	protected override void Pool() {

	}

	public override float getSpeed() {
		float normalSpeed = base.getSpeed();
		return normalSpeed * this.prctDelta();
	}


	public static PhysicBasedOnTimeline addToActorTimeline(Actor actor) {
		PhysicBasedOnTimeline c = new PhysicBasedOnTimeline();
		actor.addComponent(c);
		return  c;
	}

	private void updateDelta(float newTime) {
		// The first update only records the time, so prctDelta returns 1 until a second update
		// produces a delta.
		if (timeLastFrame != 0) {
			this.timeDelta = newTime - this.timeLastFrame;
		}
		this.timeLastFrame = newTime;
	}

	public float prctDelta() {
		if (this.timeDelta <= 0) {
			return 1;
		}
		// For example, a 33.3 ms frame gives about 2, doubling the speed.
		return timeDelta / TIME_PER_FRAME;
	}
}
