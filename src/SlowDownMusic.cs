/// <summary>
/// handle the slow down effect after the player has died.
/// Before actually resetting the game
/// </summary>
public class SlowDownMusic : ActorComponent
{
/// <summary>
/// Phase 0 slows playback toward 0. Phase 1, set by rewind, drives it backwards toward -10. Phase 2
/// ramps it back to 1 and then calls finishAnim.
/// </summary>
public int phase;
public int rollbackToPosition;
public Callback callbackOnBack;
public Callback callbackOnRewind;
/// <summary>
/// Rewinds left before this death. The lives UI shows one fewer, and the timings and rewind speed
/// depend on this value relative to numMaxLive.
/// </summary>
public int livesLeft;
public UIEffect speedLine;
public EffectShakeConstant shake;
public EffectShakeConstant shakeLine;
private FxBackground fxBackground;
public JukeboxDynamicMusicComponent music;
private UI_Lives uiLives;
public bool isRestarting;
public bool showLives = true;
/// <summary>
/// Overwritten in start: 5 in story mode, otherwise 3.
/// </summary>
private int numMaxLive = 5;
public SlowDownMusic(JukeboxDynamicMusicComponent pMusic)
{
	music = pMusic;
	// Applies only to enemies present when the effect is built; enemies spawned later are not
	// changed here.
	putEverythingNotTimeBased();
}
public override void start(){
	base.start();
	fxBackground = MainGame.instance.gameSceneManager.gameScene.findActorByName("FxBackground") as FxBackground;
	numMaxLive = MetaGameProgress.instance.modelTypeOfGame.isStoryMode()?5:3;
	
	// Timers follow game speed. A restart runs rewind at 15 and finish at 60. Below the maximum
	// lives, the lives UI shows at 20, its tick at 80, rewind at 90 and finish at 170. At the
	// maximum, each step comes later (75, 135, 145, 300). In every case rewind fires before
	// finishAnim.
	if (isRestarting) {
		CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, rewind, 15, false);
		CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, finishAnim, 60, false);
	}
	else if (livesLeft < numMaxLive) {
		CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, rewind, 90, false);
		CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, finishAnim, 170, false);
		
		CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, showUILives, 20, false);
		CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, playUiLivesAnim, 80, false);
	}
	else {
		CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, rewind, 145, false);
		CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, showUILives, 75, false);
		CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, playUiLivesAnim, 135, false);
		CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed(actor, finishAnim, 300, false);
	}
}
private void showUILives() {
	if(!showLives)return;
	// Shows the count after this death; for example, livesLeft 3 shows 2.
	uiLives = new UI_Lives(livesLeft-1);
}
private void playUiLivesAnim() {
	if (uiLives == null)return;
	uiLives.playTickAnim();
}

private void finishAnim()
{
	if(destroyed)return;
	// Relies on rewind having run already, because shake, shakeLine and speedLine are created
	// there.
	shake.destroyAndRemoveFromActor();
	shakeLine.destroyAndRemoveFromActor();
	music.sfxViewDynamic.playbackSpeed = 1;
	GameSpeed.speed = 1;
	if(fxBackground != null && fxBackground.fake3d != null)
		fxBackground.fake3d.physicComponent.vx = music.sfxViewDynamic.playbackSpeed * ParallaxFake3d.speed;
	// The callback runs only after normal music and game speed are restored.
	if (callbackOnBack != null)
		callbackOnBack.call();
	speedLine.destroy();
	
	// The camera is placed by the checkpoint logic when there is one, otherwise sent to the
	// origin, and then stopped.
	LogicCheckPointCheck checkpoint = getCheckPointLogic();
	if (checkpoint != null)
		checkpoint.onResetFromCheckpoint();
	else {
		CameraFlash.mainCamera.px = 0;
		CameraFlash.mainCamera.py = 0;
	}
	CameraFlash.mainCamera.physicComponent.vx = 0;
	CameraFlash.mainCamera.physicComponent.vy = 0;
	
	destroyAndRemoveFromActor();
	UIEffect tt = UIEffect.createStaticUiFx(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SPEED_LINE_END_ANIM, 0, 0);
	tt.renderComponent.animView.fps = 30;
	EffectShake.addToActor(CameraFlash.mainCamera, 50, 50);
}

public override void destroy()
{
	base.destroy();
	GameSpeed.speed = 1;
}
private void rewind()
{
	phase = 1;
	speedLine = UIEffect.createStaticUiFx(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SPEED_LINE_ANIM, 0, 0);
	speedLine.renderComponent.animView.anim.alpha = 0;
	shake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera, 0, 0);
	shakeLine = EffectShakeConstant.addToActorConstant(speedLine, 0, 0);
	if (callbackOnRewind != null)
		callbackOnRewind.call();
}

public override void update()
{
	base.update();
	if(music == null) return;
	if (phase == 0)
	{
		// Drops by 0.01 per update while above 0, so starting from 1 it reaches about 0 after 100
		// updates.
		if (music.sfxViewDynamic.playbackSpeed > 0)
			music.sfxViewDynamic.playbackSpeed -= 0.01f;
	}
	else if (phase == 1)
	{
		if (music.sfxViewDynamic.playbackSpeed > -10)
		{
			// The first two tiers both subtract 0.03, so only livesLeft at or above numMaxLive
			// uses the slower 0.01. For example, in story mode 5 lives rewinds at 0.01 and 4 at
			// 0.03. The change stops once speed is no longer above -10.
			if(livesLeft 	<= numMaxLive-3)
				music.sfxViewDynamic.playbackSpeed -= 0.03f;
			else if(livesLeft <= numMaxLive-1)
				music.sfxViewDynamic.playbackSpeed -= 0.03f;
			else
				music.sfxViewDynamic.playbackSpeed -= 0.01f;
			if (!speedLine.destroyed && speedLine.renderComponent.animView.anim.alpha < 1)
				speedLine.renderComponent.animView.anim.alpha += 0.1f;
		}
	}
	else if (phase == 2)
	{
		if (music.sfxViewDynamic.playbackSpeed < 1)
		{
			music.sfxViewDynamic.playbackSpeed += 0.5f;
		}
		else
		{
			finishAnim();
		}
	}
	// Game speed tracks the music. Between 0 and 1 it is the square root (0.25 gives 0.5).
	// Negative speeds are doubled (-0.5 gives -1). At exactly 0, or at 1 and above, it is left
	// unchanged.
	float musVit = music.sfxViewDynamic.playbackSpeed;
	if (musVit < 1 && musVit > 0)
		GameSpeed.speed = MathFlash.sqrt(musVit);
	else if (musVit < 0)
		GameSpeed.speed = musVit * 2;

	// The X force is multiplied by 0, so only the vertical shake follows, at half the background's
	// horizontal speed, while the parallax runs backward.
	if(fxBackground != null && ParallaxFake3d.speed < 0 && shake != null && fxBackground.fake3d != null)
	{
		shake.shakeForceX = fxBackground.fake3d.physicComponent.vx * 0;
		shake.shakeForceY = fxBackground.fake3d.physicComponent.vx * 0.5f;
		shakeLine.shakeForceX = fxBackground.fake3d.physicComponent.vx * 0;
		shakeLine.shakeForceY = fxBackground.fake3d.physicComponent.vx * 0.5f;
	}
}

public LogicCheckPointCheck getCheckPointLogic() {
	return MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicCheckPointCheck)) as LogicCheckPointCheck;
}

/// <summary>
/// c becomes callbackOnBack. start reads isRestarting, so callers set it on the returned instance
/// right after this call.
/// </summary>
public static SlowDownMusic addToActor(Actor actor, Callback c, int livesLeft, JukeboxDynamicMusicComponent music)
{
	SlowDownMusic s = new SlowDownMusic(music);
	s.callbackOnBack = c;
	s.livesLeft = livesLeft;
	actor.addComponent(s);
	return s;
}
	
public static void putEverythingNotTimeBased()
{
	putActorNotTimeBased(MainGame.instance.gameSceneManager.gameScene.enemyManager.actorList);
}
/// <summary>
/// Only actors with a render component are changed.
/// </summary>
public static void putActorNotTimeBased(VectorFlash<Actor> actorList)
{
	for (int i = 0; i < actorList.length; i++)
	{
		Actor actor = actorList[i];
		if (actor.renderComponent != null){
			actor.renderComponent.animView.timeBased = false;
			actor.renderComponent.animView.controlChildrenTimeLineRecursively = true;
			actor.renderComponent.animView.checkCallback = false;
		}
	}
}

}
