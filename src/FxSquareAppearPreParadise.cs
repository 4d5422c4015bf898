/*
 * A square enemy that appears at a random on-screen point and spins by rotateSpeed each update.
 * Once its warning time is over, it hits targets inside a circle whose radius is half its size.
 * Params pick the size and an optional alternate animation. For the TOKYO_SKIES song only, start
 * makes it clonable on rewind and subscribes it to new checkpoints, so a checkpoint after a game
 * over fades it out and destroys it.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
public class FxSquareAppearPreParadise : Enemy {
	public float size = 10;
	public LogicSyncRenderWithTimeline logicRenderBasedOnWarning;
	public float rotateSpeed;
	float radius;
	bool canAttack;
	Callback callbackOnCheckpoint;
	ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_PRE_PARADISE_1_ANIM;

	public FxSquareAppearPreParadise() : base() {

		renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_PRE_PARADISE_1_ANIM);
		renderComponent.animView.isLooping = false;
		logicRenderBasedOnWarning = LogicSyncRenderWithTimeline.addToActor(this, 120, 135, 150);
		physicComponent = PhysicComponent.addToActor(this);
		// The default circle collision is removed; update attacks with its own radius, and only
		// after the warning.
		circleColComponent.destroyAndRemoveFromActor();
		setRandomPos();
		canAttack = false;
		refresh();

	}

	void customCodeIfSongIsTokyoSkies() {
		if (!isSongTokyoSkies())
			return;
		LogicCloneThisOnRewind.addToActor(this);
		callbackOnCheckpoint = new Callback(onCheckpoint);
		getLogicCheckpoint().callbackOnNewCheckpoint.addCallback(callbackOnCheckpoint);
	}

	public override void destroy() {
		if (destroyed) return;
		base.destroy();
		// Unregisters the checkpoint callback added for the TOKYO_SKIES song.
		getLogicCheckpoint().callbackOnNewCheckpoint.removeCallback(callbackOnCheckpoint);
	}

	ActorNormalLevelLogic getLogic() {
		
		return MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
	}

	bool isSongTokyoSkies() {
		return getLogic().getCurrentModelSong().isEquals(ModelSoundTrackEnum.TOKYO_SKIES);
	}

	public LogicCheckPointCheck getLogicCheckpoint() {
		return MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicCheckPointCheck)) as LogicCheckPointCheck;
	}

	void onCheckpoint() {
		LogicEndLevel logic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicEndLevel)) as LogicEndLevel;
		// A checkpoint while the game is still running does nothing.
		if (!logic.isGameOver)
			return;
        LogicFadeInAlphaToDestroy.addToActor(this).wait = 1;
	}

	public override void setRandomPos() {
		// Seeded from the metaspawn (indices 0 and 1) and kept 100 units away from the borders.
		px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 0), 100);
		py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 1), 100);
	}

	public override void start() {
		base.start();
		customCodeIfSongIsTokyoSkies();
		refresh();
	}

	public override void onWarningTimeComplete()
	{
		base.onWarningTimeComplete();
		canAttack = true;
	}

	public override void applyParams(MetaSpawnParamGroup metaParams) {
		base.applyParams(metaParams);

		size = metaParams.getNumber(ModelParamEnum.SIZE);

		// Size has a floor of 10, so a missing or smaller SIZE gives 10.
		size = MathFlash.max(10, size);

		rotateSpeed = metaParams.getNumber(ModelParamEnum.ROTATE_SPEED);

		string idAnim = metaParams.getString(ModelParamEnum.CUSTOM_CHOICE);
		modelAnim = ModelFlashAnimationEnum.getFromId(idAnim);
		if (modelAnim.isNull) modelAnim = ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_PRE_PARADISE_1_ANIM;
		renderComponent.setAnim(modelAnim);
		refresh();
	}

	public override void update() {
		base.update();
		// The spin is applied per update, not per second.
		renderComponent.animView.rotation += rotateSpeed;

		if (canAttack)
			CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, radius, 0, 0);
	}

	public override void refresh() {
		base.refresh();
		// Size 40 gives a scale of 2 and a radius of 20.
		renderComponent.animView.setScale(size / 20);
		radius = size * 0.5f;
	}

	public static FxSquareAppearPreParadise create() {
		return new FxSquareAppearPreParadise();
	}

}
