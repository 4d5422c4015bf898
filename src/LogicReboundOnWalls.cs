using Assets.Plugins.jalvelixEngine.utils;
/// <summary>
/// Bounces the actor off the edges of a rectangle by flipping its physics velocity, records which
/// side was hit and runs an optional callback. The rectangle comes from the main camera's field of
/// view at construction, so the camera must exist then.
/// </summary>
public class LogicReboundOnWalls : ActorComponent
{
	public Callback callbackOnBounce;

	public Rectangle bounds = new Rectangle();

	public ModelSide lastSideBouncedOff = ModelSideEnum.NULL;

	public LogicReboundOnWalls()
	{
		bounds = CameraFlash.mainCamera.boundsFOV.clone();
	}

	public override void start()
	{
		base.start();
	}

	public override void update()
	{
		base.update();
		bool isMovingRight = actor.physicComponent.vx > 0f;
		bool isMovingDown = actor.physicComponent.vy > 0f;
		// Each side is tested only while the actor moves toward it, so an actor still past the
		// right edge after its flip is not flipped back the next frame. A velocity of 0 counts as
		// moving left or up.
		if (isMovingRight && actor.px > bounds.right)
		{
			bounceOffSide(ModelSideEnum.RIGHT);
		}
		if (!isMovingRight && actor.px < bounds.left)
		{
			bounceOffSide(ModelSideEnum.LEFT);
		}
		if (isMovingDown && actor.py > bounds.bottom)
		{
			bounceOffSide(ModelSideEnum.DOWN);
		}
		if (!isMovingDown && actor.py < bounds.top)
		{
			bounceOffSide(ModelSideEnum.UP);
		}
	}

	/// <summary>
	/// The isHorizontal and isVertical flags of the side choose whether vx or vy is negated. In a
	/// corner, one update can call this twice and fire the callback twice.
	/// </summary>
	private void bounceOffSide(ModelSide m)
	{
		lastSideBouncedOff = m;
		if (m.isHorizontal)
		{
			actor.physicComponent.vx *= -1f;
		}
		if (m.isVertical)
		{
			actor.physicComponent.vy *= -1f;
		}
		if (callbackOnBounce != null)
		{
			callbackOnBounce.call();
		}
	}
}
