// Stands in for the engine's LogicArcMove: moves its actor in a jump from (startX, startY) up to maxY and down to (landX, landY).
public class LogicArcMove : ActorComponent {
	// Height of the arc above the higher end when create() is not told one.
	const float DEFAULT_ARC_HEIGHT = 100;

	public float startX;
	public float startY;
	public float landX;
	public float landY;
	// The top of the arc (smaller y is higher).
	public float maxY;
	// Share of the jump done each frame, times speedMult.
	public float prctEase = 0.02f;
	public float speedMult = 1;
	public Callback callbackOnMidJump;
	public Callback callbackOnEnd;
	// Called each frame before the move (e.g. to follow a moving landing point).
	public Callback updateCallback;
	float prct;

	public LogicArcMove() {
	}

	public override void update() {
		base.update();
		if (updateCallback != null) updateCallback.call();
		float before = prct;
		prct += prctEase * speedMult;
		if (prct > 1) prct = 1;
		actor.px = startX + (landX - startX) * prct;
		if (prct < 0.5f) {
			float u = prct * 2;
			actor.py = startY + (maxY - startY) * (float)System.Math.Sin(u * System.Math.PI / 2);
		} else {
			float u = (prct - 0.5f) * 2;
			actor.py = maxY + (landY - maxY) * (1 - (float)System.Math.Cos(u * System.Math.PI / 2));
		}
		if (before < 0.5f && prct >= 0.5f && callbackOnMidJump != null) callbackOnMidJump.call();
		if (prct >= 1) {
			destroyAndRemoveFromActor();
			if (callbackOnEnd != null) callbackOnEnd.call();
		}
	}

	public static LogicArcMove create(float startX, float startY, float landX, float landY) {
		LogicArcMove logic = new LogicArcMove();
		logic.startX = startX;
		logic.startY = startY;
		logic.landX = landX;
		logic.landY = landY;
		logic.maxY = System.Math.Min(startY, landY) - DEFAULT_ARC_HEIGHT;
		return logic;
	}
}
