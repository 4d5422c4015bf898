/*
 * A square enemy that drifts at a constant velocity, spins, and fires ammo outward from its four
 * sides. The constructor attaches rendering, physics, a disabled shake, a wave weapon and a timer.
 * initWithMetaspawn then reads rotation, speed, scale, visual and ammo speed from the spawn
 * parameters. start fills a shared list with one LogicSquareWaveShootDirection per side, and
 * shootFromMsg, isShooting and the random picker all search that list. Rotation, the timer and the
 * firing offset advance only while the timeline is in idle time.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class SquareWave : Spawn {

	public float rotation;


	public bool hasDropped;
	private WeaponWaveComponent weapon;
	public SquareWave() {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		// Field initializers run before this body, so modelAnim is still the default
		// FX_SQUARE_WAVE_ANIM here; initWithMetaspawn swaps the animation later.
		this.renderComponent = RenderComponent.addToActor (this, CameraFlashContainers.instance.enemyVisual, modelAnim);		
		physicComponent = PhysicComponent.addToActor(this);
		LogicSyncRenderWithTimeline.addToActor(this, ModelPivotEnum.LAYER_ENEMY_MONSTER_BACK, ModelPivotEnum.LAYER_ENEMY_MONSTER, ModelPivotEnum.LAYER_ENEMY_MONSTER_FRONT);

		effectShake = EffectShakeConstant.addToActorConstant(this, 5, 5);
		// The constant shake starts disabled and stays still until something sets the public
		// field's enabled flag.
		effectShake.enabled = false;
		
		weapon = WeaponWaveComponent.addToActor(this);
		// With a zero angle and zero angle speed, each shot's direction comes only from the
		// velocity given to weapon.shoot in shootAtRot.
		weapon.angleSpeed = 0;
		weapon.angle = 0;
		// This is only the default ammo; initWithMetaspawn replaces it once the visual is known.
		weapon.ammoClass = typeof(SquareCornerAmmo);
		
		// shootAtRot fires only while this timer reports completed, and checkTimer resets it as
		// soon as it completes.
		simpleTimer = SimpleTimer.addToActor(3f, this);
	}
	public EffectShakeConstant effectShake;
	SimpleTimer simpleTimer;
	public override void onWarningTimeComplete() {

		base.onWarningTimeComplete();
		// effectRotate exists only after the warning phase, which is why checkEffectRotate returns
		// early while it is null.
		effectRotate = EffectRotate.addToActorAdvanced (this, 0, 10, 0, 5);
		effectRotate.enabled = wobbleABit;
	}
	void createAndAdd(ModelSide modelSide) {
		LogicSquareWaveShootDirection o = new LogicSquareWaveShootDirection(this, modelSide);
		addComponent(o);
		
		// The list both owns the lookup order and feeds isShooting, so every side logic must be
		// pushed here as well as added as a component.
		list.push(o);
	}
	public override void start() {
		base.start ();

		// Push order is up, down, left, right, and getDirection's linear search and the random
		// picker's indices depend on it.
		createAndAdd(ModelSideEnum.UP);
		createAndAdd (ModelSideEnum.DOWN);
		createAndAdd(ModelSideEnum.LEFT);
		createAndAdd (ModelSideEnum.RIGHT);
		
		hasDropped = false;
	}
	public override void destroy() {
		base.destroy ();
	}

	public override void setRandomPos ()
	{
		// The spawn point is the camera's starting position rather than a random one.
		px = CameraFlash.mainCamera.startingPos.x;
		py = CameraFlash.mainCamera.startingPos.y;
	}
	private VectorFlash<LogicSquareWaveShootDirection> list = new VectorFlash<LogicSquareWaveShootDirection>();
	
	
	private float rotOffset;
	private float offset;
	
	public override void initWithMetaspawn (MetaSpawn m)
	{
		base.initWithMetaspawn (m);
		rotation = metaSpawn.metaParams.getNumber (ModelParamEnum.ROTATION_OFFSET);
		// rotSpeed is scaled by a tenth, so a "rotSpeed" of 20 adds 2 to rotation on each idle
		// update.
		rotSpeed = metaSpawn.metaParams.getNumberStr("rotSpeed")*0.1f;
		// SIZE is a percentage: 150 gives a scale of 1.5. Only a negative result is reset to 1
		// below, so a size of 0 stays 0.
		scale = metaSpawn.metaParams.getNumber (ModelParamEnum.SIZE)*0.01f;
		
		wobbleABit = !metaSpawn.metaParams.getBoolStr("static");
		
		direction = metaSpawn.metaParams.getNumberStr("direction");
		withCenter = metaSpawn.metaParams.getBoolStr("withCenter");
		speed = metaSpawn.metaParams.getNumber (ModelParamEnum.SPEED);
		ammoSpeed = metaSpawn.metaParams.getNumberStr("ammoSpeed");
		
		// Velocity is fixed once here from direction and speed, and nothing in this class changes
		// it afterwards.
		physicComponent.vx = MyMath.myCos (direction)*speed;
		physicComponent.vy = MyMath.mySin (direction)*speed;
		
		if(scale < 0) {
			scale = 1;
		}
		// A zero or negative ammoSpeed falls back to 5.
		if(ammoSpeed <= 0) {
			ammoSpeed = 5;
		}
		
		renderComponent.animView.setScale(scale);
		
		string visual = m.metaParams.getStringStr("visual");
		modelAnim = ModelFlashAnimationEnum.getFromId(visual);
		// An unknown "visual" id falls back to the default square wave animation.
		if(modelAnim.isNull) {
			modelAnim = ModelFlashAnimationEnum.FX_SQUARE_WAVE_ANIM;
		}
		renderComponent.animView.setAnim(modelAnim);
		// This must follow the modelAnim assignment, because getAmmoClass chooses by the final
		// visual.
		weapon.ammoClass = getAmmoClass();
		
		refresh ();
	}
	
	
	private System.Type getAmmoClass() {
		// The default visual fires SquareCornerAmmo; any other visual fires SquareWave2Ammo.
		if(modelAnim.isEquals(ModelFlashAnimationEnum.FX_SQUARE_WAVE_ANIM)) {
			return typeof(SquareCornerAmmo);
		}
		return typeof(SquareWave2Ammo);
	}
	
	private float rotSpeed;
	private float scale = 1;
	private float speed;
	private float direction;
	private bool withCenter;
	public bool wobbleABit = true;
	private float ammoSpeed = 5f;

	public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.FX_SQUARE_WAVE_ANIM;
	EffectRotate effectRotate;
	public override void update ()
	{
		base.update ();
		checkEffectRotate();
		checkTimer ();
		
		refresh ();
	}

	private void checkEffectRotate() {
		if (effectRotate == null) return;
		// Wobble pauses while any side is shooting and resumes afterwards. The "static" parameter
		// keeps it off throughout.
		effectRotate.enabled = wobbleABit && !isShooting();
	}
	public override void refresh ()
	{
		// rotation is written before base.refresh, so the base pass sees the current angle.
		renderComponent.animView.rotation = rotation;
		base.refresh ();
	}
	
	private void checkTimer() {
		// Outside idle time, rotation, the timer and the firing offset all freeze.
		if(!timeline.isInIdleTime()) return;
		
		rotation += rotSpeed;
		simpleTimer.update();
		// rotOffset grows by 17 per idle update. shootAtRot uses its cosine, so successive shots
		// sweep back and forth along a side.
		rotOffset += 17;
		if(simpleTimer.isCompleted()) {
			
			simpleTimer.reset();
		}
	}
	public void shootAtRot(float rot) {
		if(!simpleTimer.isCompleted()) return;
		if(!timeline.isInIdleTime()) return;
		
		// This is the distance from the center to a side: a scale of 1.5 gives 112.5.
		float diffToCenter = 75*scale;
		
		// rot is made relative to the body's current spin, so side angles follow the rotating
		// square.
		rot += rotation;
		weapon.startOffset.x = MyMath.myCos (rot)*diffToCenter;
		weapon.startOffset.y = MyMath.mySin (rot)*diffToCenter;

		
		// The perpendicular term ranges over plus or minus diffToCenter. When cos(rotOffset) is 0
		// the shot leaves from the side's midpoint, and at 1 it leaves from one corner.
		weapon.startOffset.x += MyMath.myCos (rot+90)*MyMath.myCos (rotOffset)*diffToCenter;
		weapon.startOffset.y += MyMath.mySin (rot+90)*MyMath.myCos (rotOffset)*diffToCenter;
		
		// The ammo moves straight out along the side's normal at ammoSpeed.
		weapon.shoot (MyMath.myCos (rot)*ammoSpeed, MyMath.mySin (rot)*ammoSpeed);
		EffectShake.addToActor(this, 2, 2);
		
	}
	
	public void shootFromMsg(SquareWaveMsg squareWaveMsg) {
		LogicSquareWaveShootDirection o = getDirection(squareWaveMsg.modelSide);
		// An unknown side, or a busy "any" pick, returns null and the message is ignored. Outside
		// idle time it is ignored as well.
		if(o == null) return;
		if(!timeline.isInIdleTime()) return;
		
		// The side's warning and outro follow the message's own remaining times, so all targeted
		// squares fire in step.
		o.warnAndShoot(squareWaveMsg.timeline.getTimeLeftWarning(), squareWaveMsg.timeline.getTimeLeftOutro());
	}
	
	private LogicSquareWaveShootDirection getDirection(ModelSide modelSide) {
		if(modelSide.isAny) {
			return pickRandomNonShooting();
		}
		for (int i = 0; i < list.length;i++) {
			if(list[i].modelSide.isEquals(modelSide)) {
				return list[i];
			}
		}
		
		return null;
	}
	
	private LogicSquareWaveShootDirection pickRandomNonShooting() {
		LogicSquareWaveShootDirection res = null;
		// Candidates are removed from a slice copy, so the shared side list is never changed.
		VectorFlash<LogicSquareWaveShootDirection> tempList = list.slice();
		int rand = 0;
		while (res == null && tempList.Length > 0) {

			// offset goes up by one on each draw, giving a fresh seed index from the meta spawn. A
			// value of 0.6 with four candidates picks index 2.
			rand = (int)MathFlash.floor(MyMath.randomFromMetaSpawn(metaSpawn, (int)offset++)*tempList.Length);
			
			res = tempList[rand];
			
			if(!res.isShooting) {
				break;
			}
			// Busy sides are dropped and the draw repeats. When all four are busy, the result is
			// null.
			tempList.splice(rand, 1);
			res = null;
		}
		return res;
	}
	
	public static SquareWave create() {
		SquareWave s = new SquareWave();
		return s;
	}
	public bool isShooting() {
		for (int i = 0; i < list.length;i++) {
			if(list[i].isShooting) {
				return true;
			}
		}
		return false;
	}
	public MovieClip getFromSide(ModelSide modelSide) {
		// The child is found by the side id plus "Mc". Using "as" gives null for a non-MovieClip,
		// whereas the named properties below cast directly.
		return this.renderComponent.animView.anim.getChildByName(modelSide.id + "Mc") as MovieClip;
		
	}
	public MovieClip leftMc {
		get {return (MovieClip)this.renderComponent.animView.anim.getChildByName("leftMc"); }
	}
	public MovieClip rightMc {
		get {return (MovieClip)this.renderComponent.animView.anim.getChildByName("rightMc"); }
	}
	public MovieClip upMc {
		get {return (MovieClip)this.renderComponent.animView.anim.getChildByName("upMc"); }
	}
	public MovieClip downMc {
		get {return (MovieClip)this.renderComponent.animView.anim.getChildByName("downMc"); }
	}
	public DisplayObject centerMc {
		get {return this.renderComponent.animView.anim.getChildByName("centerMc"); }
	}
	public MovieClip warningMc {
		get {return (MovieClip)this.renderComponent.animView.anim.getChildByName("warningMc"); }
	}
	public DisplayObject centerMc2 {
		// This is the center clip nested inside the warning clip, separate from the top-level
		// centerMc.
		get {return warningMc.getChildByName("centerMc"); }
	}
	
}
