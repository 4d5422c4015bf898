/*
 * A black hole that starts invisible on its last frame and orbits by rotation until a
 * TryThisBlackHoleMsg calls strike. strike either strikes at once or plays the warning first.
 * onStrike jumps to frame 1 and points LogicGotoFrame at FRAME_IDLE. While the current frame
 * equals FRAME_IDLE, rotation stops and heroes inside a scaled circle are attacked. onStopStrike
 * sends the frame target back to the last frame. A "fadeOut" message fades the actor out and
 * destroys it.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;

public class TryThisBlackHole : Spawn {

	public TryThisBlackHole() {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		this.renderComponent = RenderComponent.addToActor (this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_BLACK_HOLE_TRY_THIS_ANIM);		
		this.renderComponent.animView.gotoAndStopLastFrame();

		// The goto target is the last frame, matching the frame set just above, so the animation
		// stays put until a strike.
		logicGoto = new LogicGotoFrame(renderComponent.animView.anim.totalFrames, renderComponent.animView.anim);
		this.addComponent(logicGoto);
		
		this.logicWarning = new LogicTryThisBlackHoleWarning(scaleWarningMc);
		this.addComponent(logicWarning);
		
		effectRotate = EffectRotate.addToActor(this);
		
		// The actor stays invisible until start either fades it in or sets full alpha.
		this.renderComponent.animView.anim.alpha = 0;
		this.whiteAnimMc.gotoAndStop(1);
	}
	
	public EffectRotate effectRotate;
	private int FRAME_IDLE = 10;
	public float speed = 1f;
	public float size = 1f;
	public LogicTryThisBlackHoleWarning logicWarning;
	public bool fadeInAlpha = false;
	public LogicGotoFrame logicGoto;
	public bool doNotFlashWhite = true;
	
	public override void start ()
	{
		base.start ();
		if(fadeInAlpha) {
			LogicAlphaOnOff l = new LogicAlphaOnOff(renderComponent.animView.anim);
			addComponent(l);
			l.autoDestroyOnReach = true;
			l.easeSpeed = 0.01f;
		} else {
			renderComponent.animView.anim.alpha = 1;
		}
		
	}
	public override void setRandomPos ()
	{
	}
	
	public override void receiveMessage (string str)
	{
		// Only the text before the first underscore selects the action, and unknown actions are
		// ignored.
		string[] split = str.Split('_');
		switch(split[0]) {
		case "fadeOut":
			LogicFadeInAlphaToDestroy.addToActor(this);
			break;
		}
	}
	
	public override void applyParams (MetaSpawnParamGroup m)
	{
		base.applyParams (m);

		// SIZE is in units of 360, so 720 gives a scale of 2.
		size = m.getNumber(ModelParamEnum.SIZE)/360;
		speed = m.getNumber (ModelParamEnum.SPEED);
		doNotFlashWhite = m.getBool(ModelParamEnum.DONT_FLASH_WHITE);
		fadeInAlpha = m.getBoolStr("fadeInAlpha");
	
		effectRotate.xDistance = m.getNumberStr("xDistance");
		effectRotate.yDistance = m.getNumberStr("yDistance");
		// Seed indices 0 and 1 give distinct starting angles that are the same for each run of
		// this meta spawn.
		effectRotate.rotX = MyMath.randomFromMetaSpawn(metaSpawn, 0)*360;
		effectRotate.rotY = MyMath.randomFromMetaSpawn(metaSpawn, 1)*360;
		effectRotate.speedRotX = speed;
		effectRotate.speedRotY = speed;
		refresh();
	}
	
	public void strike(TryThisBlackHoleMsg msg) {
		logicWarning.stop();
		// The message's remaining outro time decides when onStopStrike ends the strike.
		float warningTime = msg.timeline.getTimeLeftOutro();
		
		float diff = msg.metaSpawn.getTimeline().warningAsNumber();

		
		// A warning of 100 or less strikes immediately with no warning animation. A warning of 400
		// plays the warning for 400 and then calls onStrike.
		if(diff <= 100) {
			onStrike();
		} else {
			logicWarning.play(diff);
			CallbackTimerEffect.addWaitCallFctToActor(this, onStrike, diff, true);
		}
		
		// The end of the strike is scheduled in both branches.
		CallbackTimerEffect.addWaitCallFctToActor(this, onStopStrike, warningTime, true);
	}
	
	private void onStrike() {
		renderComponent.animView.gotoAndStop(1);
		logicGoto.frame = FRAME_IDLE;
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 10, 10);
	}
	
	private void onStopStrike() {
		logicGoto.frame = renderComponent.animView.anim.totalFrames;

	}
	
	public override void update ()
	{
		base.update ();
		checkCollision();
		effectRotate.enabled = ! isStriking();
	}
	
	private void checkCollision() {
		if(!isStriking()) return;		
		// The hit radius is 180 times the current scale, so a size of 2 reaches 360.
		CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, 180*renderComponent.animView.scaleX, 0, 0);
	}
	private bool isStriking() {
		// Striking means sitting exactly on frame 10, the frame LogicGotoFrame is sent to by
		// onStrike.
		return this.renderComponent.animView.getCurrentFrame() == FRAME_IDLE;
	}
	public override void refresh ()
	{
		base.refresh ();
		renderComponent.animView.setScale(size);
		
		warningMc.alpha = fadeInAlpha ? .5f : 1;
		warningMc.alpha = 0.5f;
		if(doNotFlashWhite) {
			whiteAnimMc.gotoAndStop(1);
		} else {
			whiteAnimMc.gotoAndPlay(1);
		}
	}
	
	public MovieClip whiteAnimMc {
		get {return (MovieClip)renderComponent.animView.anim.getChildByName("whiteAnimMc"); }
	}
	public MovieClip scaleWarningMc {
		get {return (MovieClip)renderComponent.animView.anim.getChildByName("scaleWarningMc"); }
	}
	public MovieClip warningMc {
		get {return (MovieClip)renderComponent.animView.anim.getChildByName("warningMc"); }
	}
	
	public static TryThisBlackHole create() {
		return new TryThisBlackHole();
	}
}
