// Stands in for the engine's GameSpeed: the factor (1 normal, 0 paused) by which game-time timers and motion advance.
using UnityEngine;

public static class GameSpeed {
	public static float speed = 1f;

	// What a timer adds each frame: the speed factor.
	public static float getSpeed() {
		return speed;
	}

	// This frame's length in 60 fps frames, times the speed factor.
	public static float getDeltaTimeInFrame() {
		return Time.deltaTime * 60f * speed;
	}
}
