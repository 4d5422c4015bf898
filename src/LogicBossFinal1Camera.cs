/// <summary>
/// Scrolls the main camera upward every update by an eased speed, and pushes the hero back
/// vertically by three times that speed. The speed is a tween: setSpeed eases toward the target,
/// while setSpeedQuick jumps to it.
/// </summary>
public class LogicBossFinal1Camera : ActorComponent {
	
	BossFinal1 boss;
	public TweenNumberComponent tweenSpeed;


	public LogicBossFinal1Camera(BossFinal1 pBoss) {
		boss = pBoss; 
		tweenSpeed = boss.addComponent(new TweenNumberComponent()) as TweenNumberComponent;
		// Each step covers 0.02 of the remaining gap, so speed changes ramp in slowly.
		tweenSpeed.ease = 0.02f;
	}

	public override void destroy() {
		base.destroy();
		tweenSpeed.destroy();
		// Clears the vertical push-back so it does not persist after the boss is gone.
		HeroPushedBack.offsetPushBack.y = 0;
	}

	/// <summary>
	/// Resets the camera to its starting position and updates it before scrolling begins.
	/// </summary>
	public override void start() {
		base.start();
		CameraFlash.mainCamera.px = CameraFlash.mainCamera.startingPos.x;
		CameraFlash.mainCamera.py = CameraFlash.mainCamera.startingPos.y;
		CameraFlash.mainCamera.update();
	}

	public override void update() {
		base.update();
		CameraFlash.mainCamera.py -= tweenSpeed.value;
		HeroPushedBack.offsetPushBack.y = -tweenSpeed.value * 3;
	}

	public void setSpeed(float speed) {
		tweenSpeed.gotoValue = speed;
	}

	/// <summary>
	/// Sets both the target and the current value, so the new speed applies on the next update with
	/// no easing.
	/// </summary>
	public void setSpeedQuick(int speed) {
		tweenSpeed.gotoValue = speed;
		tweenSpeed.value = tweenSpeed.gotoValue;
	}

	/// <summary>
	/// Returns the target speed, not the current eased value.
	/// </summary>
	public float getSpeed() {
		return tweenSpeed.gotoValue;
	}


}
