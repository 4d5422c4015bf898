/*
 * Rotating corner enemy that spins by rotSpeed every update. While its timeline is in idle time,
 * it shakes and fires volleys of SquareCornerAmmo in four directions from a wave weapon, at most
 * one volley per timer period.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;


public class SquareCorner : Spawn
{
	public float rotation;

	public bool hasDropped;

	public EffectShakeConstant effectShake;

	private WeaponWaveComponent weapon;

	private SimpleTimer simpleTimer;

	private float rotSpeed;

	public SquareCorner() {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SQUARE_CORNER_ANIM);
		physicComponent = PhysicComponent.addToActor(this);
		LogicSyncRenderWithTimeline.addToActor(this, 155, 160, 161);
		effectShake = EffectShakeConstant.addToActorConstant(this, 5, 5);
		// The shake stays off until checkToShake turns it on during idle time.
		effectShake.enabled = false;
		weapon = WeaponWaveComponent.addToActor(this);
		weapon.angleSpeed = 15f;
		weapon.angle = 10f;
		weapon.ammoClass = typeof(SquareCornerAmmo);
		// This timer gates the volleys; shoot resets it after each one.
		simpleTimer = SimpleTimer.addToActor(3f, this);
	}

	public override void start()
	{
		base.start();
		hasDropped = false;
	}

	public override void destroy()
	{
		base.destroy();
	}

	public override void setRandomPos()
	{
		px = CameraFlash.mainCamera.startingPos.x;
		py = CameraFlash.mainCamera.startingPos.y;
	}

	public override void initWithMetaspawn(MetaSpawn m)
	{
		base.initWithMetaspawn(m);
		rotation = metaSpawn.metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);
		// rotSpeed is a tenth of the parameter: 5 gives 0.5 degrees per update.
		rotSpeed = metaSpawn.metaParams.getNumberStr("rotSpeed") * 0.1f;
		refresh();
	}

	public override void update()
	{
		base.update();
		rotation += rotSpeed;
		refresh();
		checkToShake();
	}

	public override void refresh()
	{
		renderComponent.animView.rotation = rotation;
		base.refresh();
	}

	private void checkToShake()
	{
		// Shaking and shooting follow the timeline's idle time on every update.
		effectShake.enabled = timeline.isInIdleTime();
		if (effectShake.enabled)
		{
			shoot();
		}
	}

	private void shoot()
	{
		if (!simpleTimer.isCompleted())
		{
			return;
		}
		// Shots leave at 90-degree steps starting 45 degrees past the rotation: at rotation 0 they
		// go at 45, 135, 225 and 315 degrees, each at speed 5.
		float firstRot = 45f + rotation;
		shootAtRot(firstRot);
		shootAtRot(firstRot + 90f);
		shootAtRot(firstRot + 180f);
		shootAtRot(firstRot + 270f);
		simpleTimer.reset();
	}

	private void shootAtRot(float rot)
	{
		float speed = 5f;
		weapon.shoot(MyMath.myCos(rot) * speed, MyMath.mySin(rot) * speed);
	}

	public static SquareCorner create()
	{
		return new SquareCorner();
	}
}
