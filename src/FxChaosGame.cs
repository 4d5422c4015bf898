/*
 * Runs the chaos game. start places numPoints corners on a circle of radius size around px,py,
 * puts a dot on each and sets the moving point at the centre. Each update runs five iterations,
 * and each one moves the point moveScalePrct of the way to a random corner and leaves a dot there.
 * This continues until the timeline's idle time completes. Every dot is kept in allDots and
 * destroyed on restart or destroy; with 3 corners and 0.5 the dots trace a Sierpinski triangle.
 */
using UnityEngine;

public class FxChaosGame : Spawn
{
	private float rotationOffset;
	public int numPoints = 3;
	public float size = 325f;
	public float moveScalePrct = 0.5f;
	private VectorFlash<Point> randomPoints = new VectorFlash<Point>();
	public VectorFlash<FxChaosGameDot> allDots = new VectorFlash<FxChaosGameDot>();
	private Point nextPoint = new Point();
	public FxChaosGame()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
	}
	public override void setRandomPos()
	{
	}
	public override void update()
	{
		base.update();
		// Five iterations per update, so the dot count grows by five every update.
		for (int i = 0; i < 5; i++)
		{
			iteration();
		}
		if (timeline.isIdleTimeComplete())
		{
			destroy();
		}
	}
	public override void initWithMetaspawn(MetaSpawn m)
	{
		base.initWithMetaspawn(m);
		size = metaSpawn.metaParams.getNumber(ModelParamEnum.SIZE);
		rotationOffset = metaSpawn.metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);
		// NUM_POINTS is rounded to the nearest integer, and values under 3 are raised to 3 below.
		numPoints = Mathf.RoundToInt(metaSpawn.metaParams.getNumber(ModelParamEnum.NUM_POINTS));
		moveScalePrct = metaSpawn.metaParams.getNumber(ModelParamEnum.MOVE_SCALE);
		// A fraction under 0.01 becomes 0.1, not 0.01, and one over 2 is capped at 2; values above
		// 1 overshoot the chosen corner.
		if (moveScalePrct < 0.01f)
		{
			moveScalePrct = 0.1f;
		}
		if (moveScalePrct > 2f)
		{
			moveScalePrct = 2f;
		}
		if (numPoints < 3)
		{
			numPoints = 3;
		}
	}
	private void iteration()
	{
		moveDot();
		createDot();
	}
	public override void start()
	{
		base.start();
		restart();
	}
	public override void destroy()
	{
		base.destroy();
		destroyAllDots();
	}
	private void restart()
	{
		destroyAllDots();
		createStartingPoints();
		nextPoint.x = px;
		nextPoint.y = py;
	}
	private void createStartingPoints()
	{
		// A new list, so a restart drops the corners from before.
		randomPoints = new VectorFlash<Point>();
		// e.g. numPoints 4 with rotationOffset 45 puts corners at 45, 135, 225 and 315 degrees.
		float angleStep = 360f / (float)numPoints;
		float angle = 0f;
		for (int i = 0; i < numPoints; i++)
		{
			angle = (float)i * angleStep + rotationOffset;
			Point point = new Point(MyMath.myCos(angle), MyMath.mySin(angle));
			point.x *= size;
			point.y *= size;
			point.x += px;
			point.y += py;
			randomPoints.push(point);
			createDotAt(point.x, point.y);
		}
	}
	private void destroyAllDots()
	{
		while (allDots.Length > 0)
		{
			FxChaosGameDot fxChaosGameDot = allDots.pop();
			fxChaosGameDot.destroy();
		}
	}
	private void createDot()
	{
		createDotAt(nextPoint.x, nextPoint.y);
	}
	private void createDotAt(float x, float y)
	{
		FxChaosGameDot fxChaosGameDot = new FxChaosGameDot();
		fxChaosGameDot.px = x;
		fxChaosGameDot.py = y;
		allDots.push(fxChaosGameDot);
	}
	private void moveDot()
	{
		Point point = selectRandomDot();
		gotoHalfWayTo(point);
	}
	private void gotoHalfWayTo(Point destination)
	{
		float dx = destination.x - nextPoint.x;
		float dy = destination.y - nextPoint.y;
		// With 0.5, a point at (0,0) heading for a corner at (325,0) moves to (162.5,0).
		nextPoint.x += dx * moveScalePrct;
		nextPoint.y += dy * moveScalePrct;
	}
	private Point selectRandomDot()
	{
		float rand = MathFlash.random();
		// The random value is scaled by the corner count and floored, e.g. 0.7 with 3 corners
		// picks index 2.
		return randomPoints[Mathf.FloorToInt(rand * (float)randomPoints.Length)];
	}
	public static FxChaosGame create()
	{
		return new FxChaosGame();
	}
}
