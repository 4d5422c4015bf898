/*
 * A spawn that fires one RoundSpikes particle per update and destroys itself once its timeline's
 * idle time completes. Particles start at random spots on a line `width` long through px,py, set
 * across their flight direction. They fly at `rotation` degrees with up to 15 degrees of spread.
 * initWithMetaspawn reads speed, direction, width, a camera-relative offset and whether to follow
 * the camera. numParticle moves the random index forward so each particle gets new values.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxAvalanche : Enemy
{
	private LogicRotate logicRotate;
	public float rotation;
	private int numParticle;
	public float speed = 15f;
	public float width = 720f;
	private Point p = new Point();
	/// <summary>
	/// The constructor replaces this initializer instance with the component it actually adds, so
	/// the metaspawn settings reach the attached one.
	/// </summary>
	private LogicStickToCam logicStickToCam = new LogicStickToCam();
	public FxAvalanche()
	{
		logicRotate = LogicRotate.addToActor(this);
		logicStickToCam = (addComponent(new LogicStickToCam()) as LogicStickToCam);
	}
	public override void setRandomPos()
	{
		rotation = 45f;
		px = CameraFlash.mainCamera.boundsFOV.left;
	}
	public override void initWithMetaspawn(MetaSpawn m)
	{
		base.initWithMetaspawn(m);
		speed = m.metaParams.getNumber(ModelParamEnum.SPEED);
		rotation = m.metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);
		width = m.metaParams.getNumber(ModelParamEnum.WIDTH);
		// The position is stored as an offset from the screen centre, e.g. an x of half the game
		// width becomes 0.
		logicStickToCam.pos.x = m.metaParams.getPosition().xAsNumber() - ResolutionManager.getGameWidth() * 0.5f;
		logicStickToCam.pos.y = m.metaParams.getPosition().yAsNumber() - ResolutionManager.getGameHeight() * 0.5f;
		logicStickToCam.enabled = m.metaParams.getBool(ModelParamEnum.FOLLOW_CAM);
	}
	public override void update()
	{
		base.update();
		createParticle2();
		if (timeline.isIdleTimeComplete())
		{
			destroy();
		}
	}
	private RoundSpikes createParticle2()
	{
		RoundSpikes roundSpikes = new RoundSpikes();
		// The spread is the index-0 draw scaled to 30 and shifted by -15, e.g. a draw of 0.5 gives
		// exactly rotation.
		float angle = rotation + MyMath.randomFromMetaSpawn(metaSpawn, 0) * 30f - 15f;
		if (angle >= 360f)
		{
			angle -= 360f;
		}
		if (angle < 360f)
		{
			angle += 360f;
		}
		// p spans the emitter line at angle + 90 with length width; each particle is placed at
		// draw*p - p/2, i.e. along that line centred on px,py.
		p.x = MyMath.myCos(angle + 90f) * width;
		p.y = MyMath.mySin(angle + 90f) * width;
		roundSpikes.physicComponent.vx = MyMath.myCos(angle) * speed;
		roundSpikes.physicComponent.vy = MyMath.mySin(angle) * speed;
		// Gravity is 0.1 plus up to 0.1 more, and it uses the same index as the x draw below.
		roundSpikes.physicComponent.gravY = 0.1f + MyMath.randomFromMetaSpawn(metaSpawn, numParticle) * 0.1f;
		// The post-increments give x, y and size their own indices and move numParticle forward by
		// three per particle.
		roundSpikes.px = px + MyMath.randomFromMetaSpawn(metaSpawn, numParticle++) * p.x - p.x * 0.5f;
		roundSpikes.py = py + MyMath.randomFromMetaSpawn(metaSpawn, numParticle++) * p.y - p.y * 0.5f;
		roundSpikes.size = 15f + MyMath.randomFromMetaSpawn(metaSpawn, numParticle++) * 15f;
		roundSpikes.refresh();
		return roundSpikes;
	}
	public static FxAvalanche create()
	{
		return new FxAvalanche();
	}
}
