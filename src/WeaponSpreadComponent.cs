/// <summary>
/// Weapon that fans ammoNum bullets evenly across angle degrees centered on the shot direction.
/// Every bullet keeps the speed of the input velocity.
/// </summary>
public class WeaponSpreadComponent : WeaponComponent {

	public float angle;
	private float speed;
	public float ammoNum = 1f;
	public Point currentPoint = new Point ();
	

	public WeaponSpreadComponent () {
	}


	/// <summary>
	/// A full circle would put the first and last bullets on the same heading, so one step is
	/// removed. With angle 360 and ammoNum 4, angle becomes 270, and the four bullets end up 90
	/// degrees apart.
	/// </summary>
	public override void start () {
		base.start ();
		if (angle >= 360) {
			angle = angle - (360/ammoNum);
		}
	}

	
	public override void shoot(float vx , float vy) {
		// The fan starts half the spread before the shot heading.
		float heading = MyMath.GetRotation (vx, 0, vy, 0);
		currentPoint.x = vx;
		currentPoint.y = vy;
		speed = currentPoint.length;
		currentPoint.x -= (MyMath.myCos((angle * 0.5f)));
		currentPoint.y -= (MyMath.mySin((angle * 0.5f)));
		heading -= ((angle * 0.5f));
		// With a single bullet, the original velocity is fired unchanged.
		if (ammoNum <= 1) {
			base.shoot (vx, vy);
		} else {
			float t = 0;
			float t2 = 0;
			for (int i = 0 ; i < ammoNum; i++) {
				// With angle 30 and ammoNum 3, the step is 15, so bullets fly at heading -15,
				// heading and heading +15.
				t = (MyMath.myCos(heading + (i * (angle/(ammoNum-1)))) * speed);
				t2 = (MyMath.mySin(heading + (i * (angle/(ammoNum-1)))) * speed);
				base.shoot (t, t2);
			}
		}
	}

	public static void shootAmmo() {
		
	}

	public static WeaponSpreadComponent addWeaponSpreadToActor(Actor actor) {
		WeaponSpreadComponent wc = new WeaponSpreadComponent();
		actor.addComponent (wc);
		return wc;
	}
}
