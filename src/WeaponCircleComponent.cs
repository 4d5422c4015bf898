/// <summary>
/// Weapon that fires ammoNum bullets (10, set in start) in an evenly spaced ring around the actor.
/// Each bullet spawns 20 units out along its angle and adds a quarter of circleVelocity outward to
/// the given velocity. rotOffset turns the whole ring.
/// </summary>
public class WeaponCircleComponent : WeaponComponent {

	public float ammoNum;
	public float circleVelocity;
	public float rotOffset;
	public Point currentPoint = new Point();

	public WeaponCircleComponent () {
	}

	public override void start () {
		base.start ();
		ammoNum = 10;
		circleVelocity = 10;
	}

	/// <summary>
	/// Each bullet goes through base.shoot after changing the shared startOffset, so it spawns at
	/// its own point on the ring.
	/// </summary>
	public override void shoot(float vx , float vy) {
		for (int i = 0 ; i < ammoNum ; i++) {
			// With ammoNum 10 and rotOffset 0, the angles are 0, 36, ..., 324. A rotOffset of 50
			// shifts them to 50, 86, ..., 374, and 374 wraps to 14.
			float a = (360f / ammoNum) * i;
			a = a + rotOffset;
			while (a > 360f) {
				a -= 360f;
			}
			while (a < 0) {
				a += 360f;
			}
			startOffset.x = 20 * MyMath.myCos (a);
			startOffset.y = 20 * MyMath.mySin (a);
			// With circleVelocity 10, each bullet gains 2.5 along its ring angle on top of vx and
			// vy.
			float tvx = (vx) + (MyMath.myCos(a) * circleVelocity*.25f);
			float tvy = (vy) + (MyMath.mySin(a) * circleVelocity*.25f);
			base.shoot(tvx, tvy);
		}
	}

	public static WeaponCircleComponent addWeaponCircleToActor(Actor actor) {
		WeaponCircleComponent wc = new WeaponCircleComponent();
		actor.addComponent (wc);
		return wc;
	}


}
