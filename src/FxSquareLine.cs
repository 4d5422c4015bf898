/*
 * Lays a path of FxSquareAppearOptimized squares. On start it schedules one square per beat, each
 * at the current point and angle, then steps the point forward by 1.1 squares and turns it by
 * rotationSpeed. It stops at limit squares or when the point leaves the screen, and destroys
 * itself when the last square is due. Params set a grid-snapped start, the square size, the beat
 * from BPM and the animation, and turn messages change the angle.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;
using System;
using UnityEngine;
public class FxSquareLine : Spawn {

	public int numSquare;
	public VectorFlash<FxSquareAppearOptimized> allSquares = new VectorFlash<FxSquareAppearOptimized>();
	public float size = 40;
	public float rotation;
	public float rotationSpeed;
	public new ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_PRE_PARADISE_1_ANIM;
	public int limit = 100;
	public float delay;
	public bool limitToCam = true;

	public FxSquareLine() : base() {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
	}

	public override void start() {
		base.start();
		createAllSquares();
	}



	void createAllSquares() {
		float curWait = 0;
		for (int i = 0; i < limit; i++) {
			// Square i is due after (i+1)*delay ms: a 500 ms delay gives 500, 1000, 1500.
			curWait += delay;
			// Creates the square at once when the accumulated wait is zero or less.
			if (curWait <= 0) {
				createSquareBasedOnPosition();
			} else {

				// Position and angle are captured now, because move changes them before the timer
				// fires.
				CallbackTimerEffect.addWaitCallbackToActor(this, new Callback<float, float, float>(createSquare, px, py, rotation), curWait, true);
			}
			move();
			// numSquare only counts squares already created, so while they are still delayed the
			// loop's limit bound is what caps the count.
			if (!shouldCreateAnotherSquare())
				break;
		}

		// Destroy is scheduled for the same time as the last square.
		CallbackTimerEffect.addWaitCallbackToActor(this, new Callback(destroy), curWait, true);
	}

	public override void setRandomPos() {
		px = CameraFlash.mainCamera.getRandomXInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
		py = CameraFlash.mainCamera.getRandomYInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 1));
	}

	public override void initWithMetaspawn(MetaSpawn m) {

		base.initWithMetaspawn(m);

		// Rounded to a whole number; it is raised to at least 10 below.
		size = Mathf.RoundToInt(metaSpawn.metaParams.getNumber(ModelParamEnum.SIZE));
		rotationSpeed = metaSpawn.metaParams.getNumber(ModelParamEnum.WIGGLE_SPEED);
		limit = Mathf.RoundToInt(metaSpawn.metaParams.getNumber(ModelParamEnum.LIMIT));

		if (limit <= 0) limit = 100;

		MetaParam mCustomChoice = m.metaParams.getMetaParam(ModelParamEnum.CUSTOM_CHOICE);

		ModelFlashAnimation tempAnim = ModelFlashAnimationEnum.getFromId(mCustomChoice.simpleValue);
		if (!tempAnim.isNull)
			modelAnim = tempAnim;

		float bpm = metaSpawn.metaParams.getNumber(ModelParamEnum.BPM);
		float bps = bpm / 60;
		if (bps <= 0) bps = 1;
		// BPM 120 gives 2 beats a second and a 500 ms delay; zero or negative BPM falls back to
		// 1000 ms.
		delay = 1000 / bps;

		rotation = metaSpawn.metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);

		if (size < 10) size = 10;
		// Snaps the start to the size grid: px 123 with size 40 gives 120.
		px = MathFlash.floor(px / size) * size;
		py = MathFlash.floor(py / size) * size;
		refresh();
	}

	void checkRotationV() {
		rotation += rotationSpeed;
		// Wraps only once per step, which keeps the angle in 0–360 when the step is under one full
		// turn.
		if (rotation >= 360)
			rotation -= 360;
		if (rotation < 0)
			rotation += 360;
	}

	void createSquare(float x, float y, float rot) {
		FxSquareAppearOptimized v = FxSquareAppearOptimized.create();
		v.px = x;
		v.py = y;
		v.renderComponent.setAnim(modelAnim);
		v.renderComponent.animView.rotation = rot;
		v.AddCallbacks();
		// Size must be set before InitCol, which derives colScale from it, and warningTime before
		// refresh, which derives the playback speed from it.
		v.size = size;
		v.InitCol();
		v.warningTime = metaSpawn.getTimeline().warningAsNumber();
		v.gotoFrame1();
		v.refresh();
		allSquares.push(v);
		numSquare++;
	}

	void createSquareBasedOnPosition() {
		createSquare(px, py, rotation);
	}

	public override void receiveMessage(string str) {
		string[] tab = str.Split ('_');
		// Switches on the part before the first '_', so "turnRot" takes its angle from tab[1]
		// and is ignored when no angle is given.
		switch (tab[0]) {
			
			// Quarter turns, wrapped back into 0–360.
			case "turnRight":
				rotation += 90;
				if (rotation >= 360)
					rotation -= 360;
				break;
			case "turnLeft":
				rotation -= 90;
				if (rotation < 0)
					rotation += 360;
				break;
			case "turnRot":
				if (tab.Length < 2)
					break;
				float rot = float.Parse (tab[1]);
				rotation += rot;
				if (rotation >= 360)
					rotation -= 360;
				if (rotation < 0)
					rotation += 360;
				break;
			default:
			break;
		}
	}

	void move() {
		px += size * 1.1f * MyMath.myCos(rotation);
		py += size * 1.1f * MyMath.mySin(rotation);
		checkRotationV();
	}

	bool shouldCreateAnotherSquare() {
		// Stops once the next point is off screen by more than twice the size.
		if (LogicDestroyOutsideOfCamBounds.isOutsideOfScreen(this, size * 2, size * 2))
			return false;
		if (numSquare >= limit)
			return false;
		return true;
	}

	public static FxSquareLine create() {
		FxSquareLine f = new FxSquareLine();
		return f;
	}
}
