/// <summary>
/// Keeps an actor from sinking below the water surface. Whenever it sits below the water height at
/// its x, its vertical speed is pulled toward the distance to the surface. The FxWater is looked up
/// once in start; without one, nothing happens.
/// </summary>
public class LogicHigherThanWater : ActorComponent
{
	private PhysicComponent physicsComponent;

	private FxWater fxWater;

	public override void start()
	{
		base.start();
		this.physicsComponent = this.actor.physicComponent;
		fxWater = MainGame.instance.gameSceneManager.gameScene.fxManager.getFirst(typeof(FxWater)) as FxWater;
		
	}
	
	public override void update()
	{
		base.update();
		this.checkIfLowerThanWater();
	}

	private void checkIfLowerThanWater()
	{
		if(fxWater == null)
		{
			return;
		}
		if(this.isLowerThanWater())
		{
			int waterYAtPlayerX = this.fxWater.getHeightAt(this.actor.px);
			int dy              = (int)(waterYAtPlayerX - this.actor.py);
			// At 40 below the surface with vy 0, dy is -40 and vy becomes -8, easing 20% of the
			// gap each frame.
			this.physicsComponent.vy += (dy - this.physicsComponent.vy) * 0.2f;
		}
	}

	private bool isPointLowerThanWater(int x, int y)
	{
		if (fxWater == null) { return false; }
		int waterY = fxWater.getHeightAt(x);
		// A larger y counts as lower.
		bool isLower = y > waterY;
		return isLower;
	}

	public bool isLowerThanWater()
	{
		return isPointLowerThanWater((int)this.actor.px, (int)this.actor.py);
	}
}
