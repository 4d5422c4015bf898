/*
 * Checks one display object against the hero on each update. The object's local origin goes to
 * stage coordinates, then to world coordinates through the main camera, and is compared by squared
 * distance with the hero's position. The owning collision component drives update and receives
 * getHitByEnemy when the two are close.
 */
using Assets.Plugins.jalvelixEngine.utils;

public class LogicMapIndustry_CollisionPart : ActorComponent
{
	private LogicMapIndustry_CollisionWithEnemies logic;

	private DisplayObject visual;

	private Hero hero;

	/// <summary>
	/// Compared with a squared distance, so 6400 gives a hit radius of 80 world units.
	/// </summary>
	public float dist = 6400f;

	private Point p = new Point();

	public LogicMapIndustry_CollisionPart(LogicMapIndustry_CollisionWithEnemies logicMapIndustry_CollisionWithEnemies, DisplayObject movieClip)
	{
		this.logic = logicMapIndustry_CollisionWithEnemies;
		this.visual = movieClip;
	}

	public override void start()
	{
		base.start();
		// The hero may not exist yet here; checkCollWith looks it up again while it is null.
		this.hero = this.logic.logicMap.actorMapLogic.heroCursor;
	}

	public override void update()
	{
		base.update();
		if (!this.enabled)
		{
			return;
		}
		this.checkCollWith(this.visual);
	}

	private void checkCollWith(DisplayObject displayObject)
	{
		this.p.x = 0f;
		this.p.y = 0f;
		// Converting the origin (0,0) measures from the visual's pivot, and the camera step puts
		// it in the same world space as hero.px and hero.py.
		this.p = this.visual.localToGlobal(this.p);
		this.p = CameraFlash.mainCamera.getCoordInWorld(this.p.x, this.p.y);
		if (this.hero == null)
		{
			this.hero = this.logic.logicMap.actorMapLogic.heroCursor;
		}
		float dx = this.p.x - this.hero.px;
		float dy = this.p.y - this.hero.py;
		// Example: dx 60 and dy 50 give 3600 + 2500 = 6100 < 6400, a hit; dx = dy = 60 gives 7200,
		// no hit. A hit is reported on every update while inside.
		if (dx * dx + dy * dy < this.dist)
		{
			this.logic.getHitByEnemy(this);
		}
	}
}
