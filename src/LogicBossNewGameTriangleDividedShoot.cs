/*
 * Fires triangle-shaped Square shots from one named child clip of the boss. Each update refreshes
 * the cached clips and fires in one of three directions 120 degrees apart, taking them in turn. It
 * also keeps its tracked shots aimed at the mouth y. In down-only mode it fires a pair every third
 * update. Shots with small horizontal speed are absorbed at that y and make the boss react, and
 * the rest are bumped away. A LogicRotateUI added to the boss spins the clip's first child, and
 * that rotation is added to every shot's angle.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossNewGameTriangleDividedShoot : ActorComponent {

	public MovieClip visual;
	public DisplayObject visualChild0;
	public string nameOfMc;
	
	private BossNewGame bossNewGame;
	/// <summary>
	/// Index for the seeded random draws, so each shot gets fresh values.
	/// </summary>
	private int squareShot;
	/// <summary>
	/// Cycles 0, 120, 240, stepping once per update.
	/// </summary>
	private float rot;
	private LogicRotateUI logicRotate;

	public bool isShootingDownOnly;
	public SimpleTimer simpleTimerNextShoot;
	
	/// <summary>
	/// The y at which drink shots resolve; the group sets it each frame, and refreshListOfSquares
	/// copies it into each tracked shot.
	/// </summary>
	public float squareBumpOnMouthY = 200;
	public VectorFlash<LogicDestroyOnReachY> listOfSquareReach = new VectorFlash<LogicDestroyOnReachY>();

	public LogicBossNewGameTriangleDividedShoot(BossNewGame pBossNewGame, string pNameOfMc) {
		nameOfMc = pNameOfMc;
		bossNewGame = pBossNewGame;
		refreshVisual();
		logicRotate = bossNewGame.addComponent(new LogicRotateUI(visualChild0)) as LogicRotateUI;
		logicRotate.rotateSpeed = 0;

		
		simpleTimerNextShoot = bossNewGame.addComponent(new SimpleTimer()) as SimpleTimer;
		simpleTimerNextShoot.waitMax = 0;
		simpleTimerNextShoot.wait = 0;
    }
	
	public override void destroy() {
		base.destroy();
		// A repeated call stops here because the first call removed and nulled the rotation
		// component.
		if (logicRotate == null) return;
		logicRotate.destroyAndRemoveFromActor();
		logicRotate = null;

		
		if (simpleTimerNextShoot == null) return;
		simpleTimerNextShoot.destroyAndRemoveFromActor();
		simpleTimerNextShoot = null;
	}

	public void startRotate() {
		logicRotate.rotateSpeed = 1;
	}

	public void shootDownOnly() {
		isShootingDownOnly = true;
	}
	
	public void getTakenByBoss() {
		if (logicRotate.rotateSpeed == 0) return;
		logicRotate.rotateSpeed = 0;
		logicRotate.visual.rotation = 0;

		shootDownOnly();
	}

	public override void update() {
		base.update();
		refreshVisual();
		if (isShootingDownOnly) {
			// Both shots use offset 0; createTriangle fires only while rot is 0, so the pair comes
			// every third update.
			createTriangle(0);	
			createTriangle(0);	
		} else {
			createTriangle(rot);	
		}
		
		rot += 120;
		if (rot >= 360) rot = 0;
		refreshListOfSquares();
    }

    private void refreshListOfSquares() {
	    // Destroyed shots are spliced out and i stepped back so the next entry is not skipped;
	    // live ones get the current mouth y.
	    for (int i = 0; i < listOfSquareReach.length; i++) {
		    LogicDestroyOnReachY logic = listOfSquareReach[i];
		    if (logic.actor.destroyed) {
			    listOfSquareReach.splice(i, 1);
			    i--;
			    continue;
		    }
		    logic.yToReach = squareBumpOnMouthY;
	    }
    }

    private Square createTriangle(float rotOffset) {
	    
	    if (visual == null) return null;
	    if (visualChild0 == null) return null;

	    if (isShootingDownOnly && rot != 0) {
		    return null;
	    }
	    
	    float rotObj = visual.rotation;
	    // The jitter is scaled by 10 and shifted by 5. The speed reads the next index, because
	    // squareShot has just been incremented.
	    rotObj += MyMath.randomFromMetaSpawn(bossNewGame.metaSpawn, squareShot++) * 10 - 5;
	    float spd = 5 + MyMath.randomFromMetaSpawn(bossNewGame.metaSpawn, squareShot) * 3;
	    
	    if (isShootingDownOnly) spd *= 1.5f;
	    
	    // The 90 degree base is followed by the rotation step and the spinning child's rotation.
	    rotObj += 90;
	    rotObj += rotOffset;
	    rotObj += visualChild0.rotation;
	    
	    Square s = Square.create();
	    s.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_TRIANGLE_ANIM);
	    s.px = bossNewGame.px + getVisual().x;
	    s.py = bossNewGame.py + getVisual().y;

	    s.physicComponent.vx = MyMath.myCos(rotObj);
	    s.physicComponent.vy = MyMath.mySin(rotObj);

	    // The unit direction first moves the spawn point 90 units from the clip position and is
	    // then scaled to the speed.
	    s.px += s.physicComponent.vx * 90;
	    s.py += s.physicComponent.vy * 90;

	    s.physicComponent.vx *= spd;
	    s.physicComponent.vy *= spd;
	    s.prctChanceToAim = 0;
	    s.showAppearFx = false;
	    
	    s.shadowRender.animShadowView.destroy();
	    EffectScaleBackTo1.addToActor(s, 0, 0);
	    
	    if (isShootingDownOnly) {
		    // This tests the already scaled vx: shots close to the 90 degree line keep the value
		    // within ±0.9 and are drunk, and the others miss.
		    bool down = s.physicComponent.vx < -0.9f || s.physicComponent.vx > 0.9f;
		    if (!down) {
			    addLogicDrink(s);
		    } else {
			    addLogicDrinkMiss(s);
		    }
	    }

	    return s;
    }


    private void addLogicDrinkMiss(Square square) {
	    LogicDestroyOnReachY logicDestroyOnReachY = square.addComponent(new LogicDestroyOnReachY()) as LogicDestroyOnReachY;
	    // A missed shot survives reaching the y and is bumped instead.
	    logicDestroyOnReachY.destroyActorOnReach = false;
	    logicDestroyOnReachY.yToReach = squareBumpOnMouthY;
	    logicDestroyOnReachY.callbackOnReach = new Callback<Square>(bumpSquare, square);
	    listOfSquareReach.push(logicDestroyOnReachY);
    }

    private void addLogicDrink(Square square) {
	    LogicDestroyOnReachY logicDestroyOnReachY = square.addComponent(new LogicDestroyOnReachY()) as LogicDestroyOnReachY;
	    logicDestroyOnReachY.yToReach = squareBumpOnMouthY;
	    logicDestroyOnReachY.callbackOnReach = new Callback<Square>(blinkBoss, square);
	    listOfSquareReach.push(logicDestroyOnReachY);
    }

    private void bumpSquare(Square square) {
	    // Four times the sideways speed, an upward kick of 4 and gravity 0.5 arc the shot away.
	    square.physicComponent.vx *= 4;
	    square.physicComponent.vy = -4;
	    square.physicComponent.gravY = 0.5f;
    }

    private void blinkBoss(Square square) {
	    // The owning actor is kicked back. A copy of the triangle glides toward the boss x at
	    // mouth y plus 80, shrinks to scale 0, and destroys itself at the end.
	    EffectKickBack.addToActor(actor, 0, 3);
	    
	    GameEffect gameEffect = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.BOSS_NEWGAME_TRIANGLE_ANIM, square.px, square.py);
	    EffectGotoEaseOut e1 = EffectGotoEaseOut.addToActor(gameEffect, bossNewGame.px, squareBumpOnMouthY + 80);
	    e1.ease.x = 0.5f;
	    e1.ease.y = 0.05f;
	    
	    EffectScaleBackTo1 e2 = EffectScaleBackTo1.addToActor(gameEffect, 1, 1);
	    e2.scaleGotoX = 0;
	    e2.scaleGotoY = 0;
	    e2.destroyActorOnEnd = true;
    }

    public void forceRefreshVisual() {
	    // Clearing the caches makes the next lookups use the boss's current animation, because
	    // getVisual and getChildVisual otherwise return the cached clips.
	    visual = null;
	    visualChild0 = null;
	    refreshVisual();
    }

    private void refreshVisual() {
		visual = getVisual();
		visualChild0 = getChildVisual();
    }

    public MovieClip getVisual() {
	    if (visual != null) return visual;
	    visual = bossNewGame.renderComponent.animView.anim.getChildByName(nameOfMc) as MovieClip;
	    return visual;
    }

    public DisplayObject getChildVisual() {
	    if (visualChild0 != null) return visualChild0;
	    if (visual == null) return null;
	    visualChild0 = visual.getChildAt(0);
	    return visualChild0;
    }
}
