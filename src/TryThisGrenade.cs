/*
 * A grenade enemy that flies from the camera edge opposite its side to a landing point on its
 * side's camera edge during warning time, then bursts there. start schedules a BombShockwaveGroup
 * timed to the landing. Each update eases the position and sets the velocity to that update's
 * displacement. Once idle time completes, createDropAndDestroy plays a splash, a delayed explosion
 * chain, a camera kick, a BlackHole and lava particles. The danger zone is a rectangle along the
 * side.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;
public class TryThisGrenade : Enemy {

	public TryThisGrenade() {
		renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_TRY_THIS_GRENAGE_ANIM);
		this.physicComponent = PhysicComponent.addToActor (this);

		LogicRotate.addToActor(this).rotateSpeed = 10;
	}
	

	public override void start ()
	{
		base.start ();
		// The danger zone is refreshed on start and again on destroy, so the zone appears and
		// clears with the grenade.
		DangerZone.refreshDangerZone();
		beamGroupAttack();
	}
	
	public override void destroy ()
	{
		base.destroy ();
		DangerZone.refreshDangerZone();
	}
	
	public override void setRandomPos ()
	{
		// Both coordinates use seed index 0, so x and y share the same random fraction.
		px = CameraFlash.mainCamera.getRandomXInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
		py = CameraFlash.mainCamera.getRandomYInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
		gotoPos.x = px;
		gotoPos.y = py;
		
		startPos.x = px;
		startPos.y = py;
	}
	public ModelSide modelSide;
	
	public void beamGroupAttack() {
		BombShockwaveGroup b = new BombShockwaveGroup();
		// The shockwave's meta spawn is timed to the jukebox position plus the remaining warning,
		// which is when the grenade lands.
		MetaSpawn m = MetaSpawn.createInTime(ModelSpawnEnum.BOMB_SHOCKWAVE_GROUP, timeline.getJukeboxPosition() + timeline.getTimeLeftWarning());
		b.initWithMetaspawn(m);
		b.px = gotoPos.x;
		b.py= gotoPos.y;
		b.modelSide = modelSide;
		
		// The group's timeline is shifted 100 earlier, given a 500 outro, and given the grenade's
		// remaining warning as its own warning.
		b.metaSpawn.getTimeline().addTime(-100);
		b.metaSpawn.getTimeline().setOutro(500);
		b.metaSpawn.getTimeline().setWarning(timeline.getTimeLeftWarning());
		
	}
	
	public Point gotoPos = new Point();
	public Point startPos = new Point();
	public override void initWithMetaspawn (MetaSpawn m)
	{
		base.initWithMetaspawn (m);
		modelSide = metaSpawn.metaParams.getSide();
		
		gotoPos = metaSpawn.metaParams.getPosition().setPosToPoint2(gotoPos, MyMath.randomFromMetaSpawn(metaSpawn, 0), MyMath.randomFromMetaSpawn(metaSpawn, -1));
		
		
		if(modelSide.hasToPickRandomSide) {
			modelSide = ModelSideEnum.pickRandomSide(MyMath.randomFromMetaSpawn(metaSpawn, 0));
		}
		
		modelSide.setToCamEdgePoint(gotoPos);
		
		px = gotoPos.x;
		py = gotoPos.y;
		
		// The grenade starts on the opposite camera edge at offset -50, and that point becomes
		// startPos for the easing.
		modelSide.getOpposite().setToCamEdgeWithOffset(this, -50);
		startPos.x = px;
		startPos.y = py;

		timeline.basedOnJukeboxAndTimer = true;
	}
	
	int numParticle = 0;
	public override void update ()
	{
		base.update ();
		
		setX();
		setY();
		
		checkToDrop();
		checkToDestroy();
	}
	
	/// <summary>
	/// checkToDrop runs before checkToDestroy in update, so the drop effects are created before the
	/// grenade is destroyed in the same update.
	/// </summary>
	private void checkToDrop() {
		if(!timeline.isIdleTimeComplete()) return;
		
		createDropAndDestroy();
	}
	
	private void checkToDestroy() {
		if(!hasToDestroy()) return;
		destroy();
	}
	
	private bool hasToDestroy() {
		if(timeline.isBeforeWarning()) return true;
		if(timeline.isIdleTimeComplete()) return true;
		if(destroyed) return false;
		return false;
	}
	
	
	private void setX() {
		// t runs from 0 at the start of warning to 1 at its end. easeInCubic gives b + c·t³, so at
		// t 0.5 x has covered an eighth of the distance.
		float t = 1 - timeline.getTimeLeftWarningPrct();
		float b = startPos.x;
		float c = gotoPos.x-startPos.x;
		float d = 1;
		
		float res = Easing.easeInCubic(t, b, c, d);
		
		// Velocity is set to this update's displacement, so physics sees the actual motion.
		physicComponent.vx = res - px;
		px = res;
	}
	private void setY() {
		float t = 1 - timeline.getTimeLeftWarningPrct();
		// Squaring t delays vertical travel further: at t 0.5, y has covered 0.25³, about 1.6
		// percent of the distance.
		t = t*t;
		float b = startPos.y;
		float c = gotoPos.y-startPos.y;
		float d = 1;
		
		float res = Easing.easeInCubic(t, b, c, d);
		
		physicComponent.vy = res - py;
		py = res;
	}
	
		
	public void createDropAndDestroy() {		
		
		GameEffect g = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.FX_KILLBOT_SPLASH_ANIM, gotoPos.x, gotoPos.y);
		g.renderComponent.animView.setScale(2);
		g.renderComponent.animView.rotation = modelSide.getAngle() - 90;

		renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
		createExplosionBunch();
		// The camera kicks toward the opposite side's angle with strength 30.
		CameraFlash.mainCamera.kickbackIfNoOtherKickback(modelSide.getOpposite().getAngle(), 30);
		BlackHole e = BlackHole.create();
		e.syncWithMusic(ModelSpawnEnum.BLACK_HOLE, this);
		// The black hole skips its warning and appears at the landing point with a 500 outro,
		// speed 4, and no white flash.
		e.skipWarningTime();
		
		e.metaSpawn.getTimeline().setOutro(500);
		e.px = gotoPos.x;
		e.py = gotoPos.y;
		e.speed = 4f;
		e.isFlashWhite = false;
		e.refresh();
		createParticleGroup1();
		
		
		DangerZone.refreshDangerZone();
		
	}
	
	private void createParticleGroup1() {
		int i = 0;
		while(i < 15) {
			// Fifteen rounds, spaced i*5 apart (0 through 70), each shoot one particle to each
			// side of the landing point.
			TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback<int>(shootParticle1, 1), i*5);
			TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback<int>(shootParticle1, -1), i*5);
			i ++;
		}
	}
	
	
	private void shootParticle1(int direction) {
		
		float angle = modelSide.getAngle()-90;
		float fakX = MyMath.myCos(angle);
		float fakY = MyMath.mySin(angle)*-1;
		// The spread from the landing point is 20 plus up to 80. numParticle makes each particle
		// use its own seed index.
		float diff = 80*MyMath.randomFromMetaSpawn(metaSpawn, numParticle)+ 20;
		
		float fx = gotoPos.x + direction*diff*MyMath.myCos(angle);
		float fy = gotoPos.y + direction*diff*fakY;
		
		GameEffect g = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_LAVA_PARTICLE_ANIM, fx, fy);
		
		float vx = direction*(4+ MathFlash.random() * (6));
		float vy = MathFlash.random()*-8 - 8;
		
		g.physicComponent = PhysicComponent.addToActor(g);
		// The local velocity (vx, vy) is rotated into the side's frame using fakX and fakY, and
		// gravity of 0.75 is applied in the same frame.
		g.physicComponent.vx = vx*fakX + vy*fakY;
		g.physicComponent.vy = vy*fakX + vx*fakY;
		
		g.physicComponent.gravX = .75f*fakY;
		g.physicComponent.gravY = .75f*fakX;
		
		
		LogicDestroyOutsideOfCamBounds.addToActor(g);
		numParticle ++;
		
	}
	
	private void createExplosionBunch() {
		int i = 0;
		
		
		while(i < 15) {
			// The horizontal spread widens with i: at i = 4 it is up to plus or minus 100. The
			// vertical spread stays within plus or minus 50.
			int px = (int)(gotoPos.x + MyMath.randomFromMetaSpawn(metaSpawn, i*2)*50*i - 25*i);
			int py = (int)(gotoPos.y + MyMath.randomFromMetaSpawn(metaSpawn, i*2+1)*100 - 50);
			
			// The explosions are attached to the shared dummy actor, delayed i*50 (0 through 700).
			CallbackTimerEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback<int, int>(createExplosion,px,py), i*50, true);
			
			i ++;
		}
		
		// A destroy of this grenade is also queued 750 after the last loop step.
		CallbackTimerEffect.addWaitCallbackToActor(this, new Callback(this.destroy), i*50, true);
	}
	private void createExplosion(int x, int y) {
		GameEffect g = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.HERO_DASH_ANIM, x, y);
		g.renderComponent.animView.fps = 30;
		g.renderComponent.animView.setScale(1);
	}
	
	public override void drawDangerZone (DangerZone dangerZone)
	{
		base.drawDangerZone (dangerZone);
		// Nothing is drawn once the timeline has no warning time.
		if(!metaSpawn.getTimeline().hasWarningTime()) return;
		float angle = modelSide.getAngle();
		int x = (int)(px + MathFlash.cos(angle-90)*100);
		int y = (int)(py + MathFlash.sin(angle-90)*100);
		
		int dx = (int)(MyMath.myCos(angle)*1500);
		int dy = (int)(MyMath.mySin(angle)*1500);
		
		
		// Angles 0 and 180 anchor the rectangle at (px, py-100); other angles anchor it at
		// (px-100, py).
		bool isVertical = angle == 0 || angle == 180;
		
		if(isVertical) {
			x = (int)px;
			y = (int)(py-100);
		} else {
			x = (int)(px-100);
			y = (int)py;
		}
		
		// A component that truncates to 0 becomes 200, the band's width. At angle 0 the zone is
		// 1500 wide and 200 tall.
		if(dx == 0) {
			dx = 200;
		}
		if(dy == 0) {
			dy = 200;
		}
		
		// A negative extent moves the origin back by that amount and is made positive, so
		// drawRectangle always gets a positive width and height.
		if(dx < 0) {
			x += dx;
			dx *= -1;
		}
		

		if(dy < 0) {
			y += dy;
			dy *= -1;
		}
		
		dangerZone.drawRectangle(x, y, dx, dy);
	}
	
	public static TryThisGrenade create() {
		TryThisGrenade m = new TryThisGrenade();
		return m;
	}

	
}
