/*
 * Drives one spinning saw during the conveyor-trash sequence, which its saw group creates from a
 * child clip. Each update recomputes the world position of the saw's edge, then tests that point
 * against the trash pieces and against the hero. A trash hit shakes the clip and throws a particle
 * for that frame; a hero hit calls the gameplay's rewind. Speed changes reach the saw through
 * setSpeed, which scales the clip playback and the rotation effect by the same factor.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapIndustry_Part2_OneSaw : ActorComponent {
	private MovieClip visual;

	private LogicMapIndustry_TrashGameplay_SawGroup logicSawGroup;

	private LogicMapIndustry_TrashGameplay_TrashGroup logicTrashGroup;

	/// <summary>
	/// Added to the actor in start but disabled there and again at the top of every update, so it
	/// only shakes on frames where the saw touches trash.
	/// </summary>
	public EffectShakeConstantUI shake;

	private EffectRotateUI effectRotate;

	/// <summary>
	/// World-space point of the saw edge, rewritten by updatePos each update and read by the touch
	/// tests, the trash group and the particle spawn.
	/// </summary>
	public Point pos = new Point();

	public MovieClip sawEdgeMc {
		get { return (MovieClip)visual.getChildByName("sawEdgeMc"); }
	}

	/// <summary>
	/// Compared with a squared distance, so the hero is hit within a radius of 60 world units.
	/// </summary>
	private float distHero = 3600f;

	private Hero hero;

	public LogicMapIndustry_Part2_OneSaw(LogicMapIndustry_TrashGameplay_SawGroup logicMapIndustry_TrashGameplay_SawGroup, MovieClip child) {
		logicSawGroup = logicMapIndustry_TrashGameplay_SawGroup;
		logicTrashGroup = logicSawGroup.logicTrashGamePlay.logicTrashGroup;
		visual = child;
		// Starts the clip at a random frame so several saws do not spin in step.
		child.gotoAndPlay(MathFlash.ceilInt(MathFlash.random() * child.totalFrames));
		shake = new EffectShakeConstantUI();
		shake.shakeForceX = 5.0F;
		shake.shakeForceY = 5.0F;
		shake.visual = visual;
		// Base rotation speeds: x in 2 to 8 and y in 10 to 15; setSpeed multiplies these instead
		// of the effect's current values, so repeated calls do not compound.
		rotateSpeed.x = 2.0F + MathFlash.random() * 6.0F;
		rotateSpeed.y = 10.0F + MathFlash.random() * 5.0F;
		EffectRotateUI newEffectRotate = EffectRotateUI.addToActorAdvanced(logicSawGroup.logicTrashGamePlay.logicMap.actor, child, 50.0F + MathFlash.random() * 30.0F, 20.0F, rotateSpeed.x, rotateSpeed.y);
		effectRotate = newEffectRotate;
		mcSpeed1 = new LogicMovieClipSpeedModifier(visual);
		mcSpeed2 = new LogicMovieClipSpeedModifier(sawEdgeMc);
	}

	LogicMovieClipSpeedModifier mcSpeed1;
	LogicMovieClipSpeedModifier mcSpeed2;

	Point rotateSpeed = new Point();

	public override void start () {
		base.start();
		actor.addComponent(shake);
		actor.addComponent(mcSpeed1);
		actor.addComponent(mcSpeed2);
		shake.enabled = false;
		hero = logicSawGroup.logicTrashGamePlay.logicMap.actorMapLogic.heroCursor;
	}

	/// <summary>
	/// Position must be refreshed before both touch tests, since they read pos.
	/// </summary>
	public override void update() {
		base.update();
		shake.enabled = false;
		updatePos();
		checkIfTouchTrash();
		checkIfTouchPlayer();
	}

	void updatePos() {
		pos.x = 0.0F;
		pos.y = 0.0F;
		// Converts the edge clip's local origin to screen space, then the camera maps it into
		// world coordinates.
		sawEdgeMc.localToGlobal(pos);
		pos = CameraFlash.mainCamera.getCoordInWorld(pos.x, pos.y);
	}

	/// <summary>
	/// Applies one factor to both clip playback speeds and both rotation axes, e.g. 1.5 turns a
	/// base x speed of 4 into 6.
	/// </summary>
	public void setSpeed(float speed) {
		mcSpeed1.currentPlaySpeed = speed;
		mcSpeed2.currentPlaySpeed = speed;
		effectRotate.speedRotX = rotateSpeed.x * speed;
		effectRotate.speedRotY = rotateSpeed.y * speed;
	}

	private void checkIfTouchPlayer() {
		if (!isTouchingPlayer()) return;
		// A touch restarts the whole sequence; the saw group disables every saw during rewind, so
		// this does not fire again each frame.
		logicSawGroup.logicTrashGamePlay.rewind();
	}

	private void checkIfTouchTrash() {
		if (!isTouchingTrash()) return;
		shake.enabled = true;
		createParticle();
	}

	void createParticle() {
		GameEffect createdFx = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.ENEMY_SQUARE_ANIM, pos.x, pos.y);
		GameEffect particle = createdFx;
		particle.physicComponent = PhysicComponent.addToActor(particle);
		// Particle flies right at 10 to 15 and up at 15 to 20, pulled back by a gravity of 1.
		particle.physicComponent.vx = 10.0F + MathFlash.random() * 5.0F;
		particle.physicComponent.vy = -15.0F + MathFlash.random() * -5.0F;
		particle.physicComponent.gravY = 1.0F;
		particle.renderComponent.animView.setScale(0.5F + MathFlash.random() * 0.5F);
		particle.px += -30.0F + MathFlash.random() * 60.0F;
		// Offsets the spawn by -30 to +30 in x and -10 to +50 in y around the edge.
		particle.py += -30.0F + MathFlash.random() * 60.0F + 20.0F;
		LogicRotate.addToActor(particle);
		LogicFadeInAlphaToDestroy logicFadeInAlphaToDestroy = LogicFadeInAlphaToDestroy.addToActor(particle);
		logicFadeInAlphaToDestroy.wait = 15.0F;
	}

	private bool isTouchingTrash() {
		// Delegates to the trash group, which tests every trash piece against this saw.
		return logicTrashGroup.isTouchingSomething(this);
	}

	private bool isTouchingPlayer() {
		float deltaX = pos.x - hero.px;
		float diffX = deltaX;
		float deltaY = pos.y - hero.py;
		float diffY = deltaY;
		float squaredDist = (diffX * diffX + diffY * diffY);
		float dist = squaredDist;
		return dist < distHero;
	}


}
