/*
 * Runs a boss outro sequence as an actor that reacts to named string messages sent to
 * onReceiveMsg. It registers with the enemy manager, starts the rain logic at once, and keeps the
 * effect actors it spawns so each can be replaced or torn down in destroy. Beat messages pulse
 * one-shot effects, the background, the big triangles and the fractal. The turning messages spin
 * the big triangles with a speed that update ramps up, then hand off to a to-map effect and a
 * shake and fade.
 */
using Assets.Plugins.Eldemex;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class Boss2Outro : Spawn {

	/// <summary>
	/// Rain logic component; startRain, beat and the checkpoint message all act through it.
	/// </summary>
	LogicBoss2OutroRain logicBoss2Outro;
	public Actor fxOutroBack;
	public Actor fxBigTrianglesCreated;

	FxBoss2OutroFractalTriangle fxFractal;

	
	LogicRotate logicRotate;

	Actor fxToMap;
	
	public Boss2Outro() {
		// Registered before destroyOtherBoss2Outro runs, so the count there includes this
		// instance.
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		this.logicBoss2Outro = this.addComponent(new LogicBoss2OutroRain()) as LogicBoss2OutroRain;
		destroyOtherBoss2Outro();
		startRain();
	}

	/// <summary>
	/// Base teardown runs first, then each effect actor this outro still holds; fields left null
	/// are skipped.
	/// </summary>
	public override void destroy() {
		base.destroy();
		destroyIfNonNull(fxOutroBack);
		destroyIfNonNull(fxBigTrianglesCreated);
		destroyIfNonNull(fxFractal);
		destroyIfNonNull(fxToMap);
	}

	void destroyIfNonNull(Actor actor) {
		if (actor == null) return;
		actor.destroy();
	}

	void destroyIfNonNull2(ActorComponent actorComponent) {
		if (actorComponent == null) return;
		actorComponent.destroy();
	}

	/// <summary>
	/// With only one instance registered nothing happens; with two or more, the first one in the
	/// enemy manager's list is destroyed.
	/// </summary>
	public static void destroyOtherBoss2Outro() {
		VectorFlash<Actor> boss2Outros = MainGame.instance.gameSceneManager.gameScene.enemyManager.appendAllInstanceOf(typeof(Boss2Outro), new VectorFlash<Actor>());
		if (boss2Outros.Length > 1) {
			Boss2Outro boss2Outro = boss2Outros[0] as Boss2Outro;
			boss2Outro.destroy();
		}
	}

	// ---
	public void onReceiveMsg(string str) {
		// Names are matched exactly; unknown names and the four empty cases do nothing. The
		// turning cases use fxBigTrianglesCreated without a null check, so it must exist before
		// they arrive.
		switch (str) {
		case "beat1":
			this.beat1();
			break;
		case "beat2":
			this.beat2();
			break;
		case "beat3":
			this.beat3();
			break;
		case "bossOutroStartRain":
			this.startRain();
			break;
		case "bossOutroCreateBack":
			// Rain logic is switched off before the last checkpoint is brought in.
			this.logicBoss2Outro.enabled = false;
			this.createLastCheckPoint();
			break;
		case "bossOutroTurnBlue":
			break;
		case "bossOutroMergeCenter":
			break;
		case "bossOutroForm3Triangles":
			break;
		case "bossOutro3TrianglesToBig":
			break;
		case "startTurning":
			fxBigTrianglesCreated.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIANGLE_BIG_CREATED_2_ANIM);
			fxBigTrianglesCreated.renderComponent.animView.isLooping = true;

			// The goto target is read from the current position before py is moved to 61, so the
			// target keeps the earlier position.
			LogicGoto lg = new LogicGoto();
			lg.speed = 0.5f;
			lg.pos.x = fxBigTrianglesCreated.px;
			lg.pos.y = fxBigTrianglesCreated.py;
			fxBigTrianglesCreated.addComponent(lg);

			fxBigTrianglesCreated.py = 61;
			fxBigTrianglesCreated.refresh();

			// Rotation starts at 0; update adds 0.05 per tick while it is below 20, so reaching
			// full speed takes about 400 updates.
			logicRotate = LogicRotate.addToActor(fxBigTrianglesCreated);
			logicRotate.rotateSpeed = 0;
			break;
		case "stopTurning":
			// Any earlier to-map effect is removed so the frame 45 callback leaves only one.
			destroyIfNonNull(fxToMap);
			fxBigTrianglesCreated.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIANGLE_BIG_CREATED_3_ANIM);
			fxBigTrianglesCreated.renderComponent.animView.isLooping = false;
			fxBigTrianglesCreated.renderComponent.animView.addCallbackOnFrame(new Callback(createToMap), 45);
			
			break;
		case "stopSpinAbrupt":
			destroyIfNonNull(fxOutroBack);
			// Rotation is reset and pushed to the view before the shake starts.
			fxBigTrianglesCreated.renderComponent.animView.rotation = 0;
			fxBigTrianglesCreated.renderComponent.animView.refresh();
			
			EffectShakeRotateUI.addToActor(fxBigTrianglesCreated, fxBigTrianglesCreated.renderComponent.animView.anim, 50);
			EffectFadeOut.addToActor(fxBigTrianglesCreated, 60, 0xFFFFFF);
			// Removing and nulling logicRotate also stops the speed ramp in update.
			logicRotate.rotateSpeed = 0;
			logicRotate.destroyAndRemoveFromActor();
			logicRotate = null;
			break;
		case "bossOutro4TrianglesToBig":
			fxBigTrianglesCreated.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIANGLE_BIG_CREATED_4_ANIM);
			fxBigTrianglesCreated.renderComponent.animView.isLooping = false;

			fxBigTrianglesCreated.renderComponent.animView.addCallbackOnFrame(new Callback(FlashBlanc), 51);
			break;
		}
	}

	void createLastCheckPoint() {
		// Expects the logic manager to hold an ActorNormalLevelLogic.
		var levelLogic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
		levelLogic.logicEndLevel.bringLastCheckPoint(this);
	}


	bool isStoryMode() {
		return MetaGameProgress.instance.modelTypeOfGame.isStoryMode();
	}

	void FlashBlanc() {
		EffectFlashColor.create(0, 50);
	}

	void createToMap() {
		fxToMap = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TO_MAP_ANIM, 0, 0);
		fxToMap.renderComponent.animView.isLooping = false;
	}

	public override void update() {
		base.update();
		if (logicRotate != null && logicRotate.rotateSpeed < 20) logicRotate.rotateSpeed += 0.05f;
	}

	void beat1() {
		this.beat(ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIFORCE_1_ANIM);
	}

	void beat2() {
		this.beat(ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIFORCE_2_ANIM);
	}

	/// <summary>
	/// Like beat, but the effect is offset by 64 on y, the big triangles also pulse, the rain logic
	/// gets no beat, and the fractal is set to py 64 after iterating.
	/// </summary>
	void beat3() {
		Actor fxBeat = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIFORCE_1_ANIM, 0, 0);
		EffectScaleBackTo1 eb = EffectScaleBackTo1.addToActor(fxBeat, 1.2f, 1.2f);
		eb.ease = 0.2f;

		fxBeat.py += 64;
		createFxBump(fxBeat);
		bounceBack();

		EffectScaleBackTo1 eb2 = EffectScaleBackTo1.addToActor(this.fxBigTrianglesCreated, 1.2f, 1.2f);
		eb2.ease = 0.2f;

		if (this.fxFractal != null) {
			this.fxFractal.iterate();
			this.fxFractal.py = 64;
			this.fxFractal.refresh();
		}
	}

	/// <summary>
	/// Spawns the given one-shot anim at the origin with EffectScaleBackTo1 at 1.2 and ease 0.2,
	/// adds the bump behind it, pulses the background, then forwards the beat to the rain logic and
	/// steps the fractal if present.
	/// </summary>
	void beat(ModelFlashAnimation modelAnim) {
		Actor fxBeat = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, modelAnim, 0, 0);
		EffectScaleBackTo1 eb = EffectScaleBackTo1.addToActor(fxBeat, 1.2f, 1.2f);
		eb.ease = 0.2f;
		createFxBump(fxBeat);
		bounceBack();

		this.logicBoss2Outro.beat();

		if (this.fxFractal != null) {
			this.fxFractal.iterate();
		}
	}

	/// <summary>
	/// Skipped while no background effect exists; otherwise pulses it with a smaller 1.1 scale and
	/// 0.1 ease.
	/// </summary>
	void bounceBack() {
		if (this.fxOutroBack == null) return;
		EffectScaleBackTo1 e = EffectScaleBackTo1.addToActor(this.fxOutroBack, 1.1f, 1.1f);
		e.ease = 0.1f;
	}

	/// <summary>
	/// The bump goes on the back layer at the beat effect's position, so it follows the 64 offset
	/// used by beat3.
	/// </summary>
	void createFxBump(Actor fxBeat) {
		GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_OUTRO_BEAT_BLUE_ANIM, fxBeat.px, fxBeat.py);
	}

	void createBack() {
		destroyIfNonNull(fxOutroBack);

		Actor backTurn = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_OUTRO_TRIANGLE_IN_YOUR_FACE_ANIM, 0, 0);
		backTurn.renderComponent.animView.isLooping = false;
		backTurn.renderComponent.animView.addCallbackOnFrame(new Callback(onBack), 150);
	}

	void onBack() {
		destroyIfNonNull(fxOutroBack);
		this.fxOutroBack = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_OUTRO_BACKGROUND_ANIM, 0, 0);
		EffectFlashColor.create(0xCCFFFF, 60);
	}

	void trianglesToBig() {
		this.logicBoss2Outro.trianglesToBig();
		
		destroyIfNonNull(fxBigTrianglesCreated);
		this.fxBigTrianglesCreated = GameEffect.createFx(CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_TRIANGLE_OUTRO_TRIANGLE_BIG_CREATED_ANIM, 0, 0);
		this.fxBigTrianglesCreated.renderComponent.animView.isLooping = false;


		if (this.fxFractal != null) {
			this.fxFractal.destroy();
		}
		this.fxFractal = new FxBoss2OutroFractalTriangle();

		EffectFlashColor.create(0xFFFFFF, 30);
	}

	// -- core send messages

	void startRain() {
		this.logicBoss2Outro.startRain();
	}

	void turnBlue() {
		if (!isStoryMode()) return;

		this.logicBoss2Outro.turnBlue();
	}

	void mergeRainCenter() {
		if (!isStoryMode()) return;
		this.logicBoss2Outro.mergeCenter();
	}

	void form3Triangles() {
		if (!isStoryMode()) return;

		this.logicBoss2Outro.form3Triangles();
	}

}
