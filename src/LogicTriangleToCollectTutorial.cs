/// <summary>
/// Runs the tutorial's collect-a-triangle loop. start creates the first triangle and hooks
/// createTriangleToCollect to callbackAfterRewind, so a triangle is also made after each rewind. On
/// collection the colliding hero is frozen, hero collisions are turned off, an animation plays and
/// numTriangleCollected goes up. onCollectAnimEnded, handed as a callback to
/// logicMusicTutorial.onCollectTriangle, restores controls, places a wall effect at the camera's
/// top-left, plays the scene for the new count and recreates the triangle on a 750 timer. The count
/// starts at -1, so the first collection plays scene 0. At startLoops.length-1 no triangle is made
/// and the current one's collider is disabled.
/// </summary>
public class LogicTriangleToCollectTutorial : ActorComponent
{
private TriangleToCollect 	triangle1Collect;
private ActorTutorialLevelLogic 	actorGameTutorial;
public int 	numTriangleCollected = -1;
private Hero 	_hero;

public LogicTriangleToCollectTutorial(ActorTutorialLevelLogic pActorGameTutorial)
{
	this.actorGameTutorial = pActorGameTutorial;
}

public override void start() {
	base.start();
	triangle1Collect = new TriangleToCollect();
	triangle1Collect.callbackOnCollect = new Callback(onCollectTriangle1);
	
	actorGameTutorial.logicRewindMusic.callbackAfterRewind.addCallback(new Callback(createTriangleToCollect));
}

public void DEBUG_SKIPTO(int partId)
{
	if(!started)
		start();
	numTriangleCollected = partId;
	actorGameTutorial.playScene(numTriangleCollected);
}

private void onCollectTriangle1() {
	//Set the variables
	_hero = (triangle1Collect.circleColComponent.hasCollidedWith as Hero);
	_hero.controlComponent.enabled = false;
	actorGameTutorial.logicPlayers.setColisionEnabled(false);
	
	_hero.physicComponent.stopMovement(); //this line is for the control bar.
	GameEffect anim = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_TUTORIAL_TRIANGLE_COLLECTED_ANIM, (int)_hero.px, (int)_hero.py);
	actorGameTutorial.logicMusicTutorial.onCollectTriangle(anim, new Callback<GameEffect>(onCollectAnimEnded, anim));
	numTriangleCollected++;
}
//This function start the animation for border, and reset the hero
private void onCollectAnimEnded(GameEffect fx) {
	//Re-enable the controls of the player
	_hero.controlComponent.enabled = true;
	EffectFlashColor.create2(0xffffff, 25, 0.25f);
	fx.renderComponent.animView.fps = 30;
	Actor s = FxConstructionWallAnim.createWallFx(_hero.modelPlayer, (int)_hero.px, (int)_hero.py,actorGameTutorial.fxBackground.modelBackGround.stageColor);
	s.px = CameraFlash.mainCamera.boundsFOV.left;
	s.py = CameraFlash.mainCamera.boundsFOV.top;
	
	//Start the next scene of the music.
	actorGameTutorial.playScene(numTriangleCollected);
	Assets.src.com.galdetra.effect.CallbackTimerEffect.addWaitCallFctToActor(actor,createTriangleToCollect,750,true);
}
private void createTriangleToCollect() {
	if (reachLastScene()) {
		if (triangle1Collect != null && triangle1Collect.circleColComponent != null)
			triangle1Collect.circleColComponent.enabled = false;
		return;
	}
	triangle1Collect = new TriangleToCollect();
	triangle1Collect.callbackOnCollect = new Callback(onCollectTriangle1);
}

private bool reachLastScene() {
	if (numTriangleCollected >= LogicMusicTutorial.startLoops.length-1)
		return true;
	return false;
}
public bool isStuckedScene() {
	if (numTriangleCollected == 5)
		return true;
	return false;
}
public bool isStuckedSceneOfAfter() {
	if (numTriangleCollected >= 5)
		return true;
	return false;
}

} //end class
