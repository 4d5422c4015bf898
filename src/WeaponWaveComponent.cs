/// <summary>
/// Weapon that fires one bullet per call and swings its heading sinusoidally around the shot
/// direction by up to angle degrees. Each call advances the phase rotOffset by angleSpeed.
/// </summary>
public class WeaponWaveComponent : WeaponComponent {

	public float angle;
	public float angleSpeed = 1f;
	public float rotOffset;
	
	
	private float speed;
	public Point currentPoint = new Point ();
	

	public WeaponWaveComponent () {
	}


	public override void start () {
		base.start ();
	}

	
	public override void shoot(float vx , float vy) {
		float rotation = MyMath.GetRotation (vx, 0, vy, 0);
		// The phase is read before it advances. With angle 20 and angleSpeed 90, successive shots
		// are offset by 0, +20, 0 and -20 degrees.
		rotation += MyMath.mySin (rotOffset)*angle;
		rotOffset += angleSpeed;
		currentPoint.x = vx;
		currentPoint.y = vy;
		speed = currentPoint.length;
		// The swung direction is rescaled to the original speed, so only the heading changes.
		float xn = MyMath.myCos (rotation) * speed;
		float yn = MyMath.mySin (rotation) * speed;
		base.shoot (xn, yn);
	}

	public static void shootAmmo() {
		
	}

	public static WeaponWaveComponent addToActor(Actor actor) {
		WeaponWaveComponent wc = new WeaponWaveComponent();
		actor.addComponent (wc);
		return wc;
	}
}
