/*
 * Drives the boss's three triangle shooters from its current animation frame. The constructor adds
 * one shooter each for the clips triangle1 to triangle3. Each update enables them or switches
 * their modes at frame thresholds, and feeds triangle1 the mouth y. The group removes itself once
 * the boss plays neither the divided nor the drink animation. In the divided anim at frame 300,
 * triangles 2 and 3 are off and triangle1, not yet thrown, is disabled. At frame 450 triangle1
 * fires down-only, and past 525 it is off again.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossNewGameTriangleDividedShootGroup : ActorComponent {

	private BossNewGame bossNewGame;

	public LogicBossNewGameTriangleDividedShoot logicTriangle1;
	public LogicBossNewGameTriangleDividedShoot logicTriangle2;
	public LogicBossNewGameTriangleDividedShoot logicTriangle3;

	public LogicBossNewGameTriangleDividedShootGroup(BossNewGame pBossNewGame) {
		bossNewGame = pBossNewGame;
		logicTriangle1 = bossNewGame.addComponent(new LogicBossNewGameTriangleDividedShoot(bossNewGame, "triangle1")) as LogicBossNewGameTriangleDividedShoot;
		logicTriangle2 = bossNewGame.addComponent(new LogicBossNewGameTriangleDividedShoot(bossNewGame, "triangle2")) as LogicBossNewGameTriangleDividedShoot;
		logicTriangle3 = bossNewGame.addComponent(new LogicBossNewGameTriangleDividedShoot(bossNewGame, "triangle3")) as LogicBossNewGameTriangleDividedShoot;
    }

	public override void update() {
		base.update();
		checkToDisable2Triangles();
		checkToStartRotate();
		
		
		// startRotate runs every frame past 50, so a taken triangle1 sees a running rotation each
		// frame, stops it again, and keeps its clip at rotation 0.
		checkToStopRotateOfTriangle1();
		checkToShootDownOnlyTriangle1();
		checkToDisableTriangle1();
		
		
		refreshMouthY();
		destroyIfIncorrectAnim();
	}

    public void refreshAnims() {
		logicTriangle1.forceRefreshVisual();
		logicTriangle2.forceRefreshVisual();
		logicTriangle3.forceRefreshVisual();
    }

    private void refreshMouthY() {
	    logicTriangle1.squareBumpOnMouthY = getMouthY();
    }

    private void checkToShootDownOnlyTriangle1() {
	    if (!canSpawnTriangle1()) return;
	    logicTriangle1.shootDownOnly();
    }

    private void checkToStopRotateOfTriangle1() {
	    if (!isTriangle1Taken()) return;
	    logicTriangle1.getTakenByBoss();
    }

    private void checkToDisable2Triangles() {
	    // Before frame 220, triangles 2 and 3 are re-enabled every frame.
	    bool value = bossNewGame.renderComponent.animView.getCurrentFrame() >= 220;
	    logicTriangle2.enabled = !value;
	    logicTriangle3.enabled = !value;
    }

    private void checkToDisableTriangle1() {
	    logicTriangle1.enabled = canSpawnTriangle1();
    }

    private void checkToStartRotate() {
	    if (bossNewGame.renderComponent.animView.getCurrentFrame() <= 50) return;
	    logicTriangle1.startRotate();
	    logicTriangle2.startRotate();
	    logicTriangle3.startRotate();
    }

    private void destroyIfIncorrectAnim() {
	    // This runs last in update, so this frame's settings are applied before the group removes
	    // itself.
	    if (isCorrectAnim()) return;
	    destroyAndRemoveFromActor();
    }

    private bool isCorrectAnim() {
	    if (isTriangleDividedAnim()) return true;
	    if (isDrinkAnim()) return true;
	    return false;
    }

    private bool canSpawnTriangle1() {
		if (!isTriangle1Thrown()) return false;
		return bossNewGame.renderComponent.animView.getCurrentFrame() <= 525;
    }

    private bool isTriangle1Thrown() {
		
	    // In the drink anim triangle1 counts as thrown and taken at any frame, so only the 525
	    // limit applies.
	    if (isDrinkAnim()) return true;
	    
	    return bossNewGame.renderComponent.animView.getCurrentFrame() >= 425;
    }
    
    private bool isTriangle1Taken() {
	    if (isDrinkAnim()) return true;
		return bossNewGame.renderComponent.animView.getCurrentFrame() >= 344;
    }

    private bool isDrinkAnim() {
	    if (bossNewGame.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_NEWGAME_PART3_TRIANGLE_DRINK_ANIM)) return true;
	    return false;
    }

    private bool isTriangleDividedAnim() {
	    if (bossNewGame.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_NEWGAME_PART3_TRIANGLE_DIVIDED_ANIM)) return true;
	    return false;
    }

    public float getMouthY() {
	    // Outside the drink anim, or with no headMc clip, the value is the camera y plus 200;
	    // otherwise it is the head clip y plus 30.
	    if (!isDrinkAnim()) return CameraFlash.mainCamera.py + 200;
	    DisplayObject mouthMc = bossNewGame.renderComponent.animView.anim.getChildByName("headMc");
	    if (mouthMc == null) return CameraFlash.mainCamera.py + 200;
	    return mouthMc.y + 30;
    }


    public override void destroy() {
	    base.destroy();
	    // This guard makes a repeated destroy do nothing; all three shooters are removed from the
	    // boss together.
	    if (logicTriangle1 == null) return;
	    
	    logicTriangle1.destroyAndRemoveFromActor();
	    logicTriangle2.destroyAndRemoveFromActor();
	    logicTriangle3.destroyAndRemoveFromActor();
	    logicTriangle1 = null;
	    logicTriangle2 = null;
	    logicTriangle3 = null;
    }
}
