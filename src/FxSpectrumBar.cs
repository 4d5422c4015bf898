/*
 * Draws an animated bar made of spectrum segments. On start it creates max FxSpectrumBarSingle
 * pieces. On each update it picks a random target length on a timer, eases the current length
 * toward that target and lays the pieces out along the rotation angle. The first getNumBar pieces
 * are shown and the rest are hidden, and the last shown piece sits at the current length so the
 * tip moves smoothly. Pulse messages push the length past the target and the easing pulls it back.
 * Once fadeOut has let every piece destroy itself, refreshBars destroys the spawn too.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;
using UnityEngine;
public class FxSpectrumBar : Spawn {

	/// <summary>
	/// Pieces owned by this spawn; destroyAllBars pops and destroys each of them.
	/// </summary>
	public VectorFlash<FxSpectrumBarSingle> allSingles = new VectorFlash<FxSpectrumBarSingle>();
	public float widthOffset = 400;
	public float widthRandom = 400;
	public float width = 180;
	public float rotation = 0;
	public float wiggleSpeed = 0.2f;
	public float widthRandomDelay = 150;
	public float widthStep = 67;
	public float max = 20;
	public bool reversed;

	/// <summary>
	/// Current eased length in unscaled units; getNumBar and the last piece's position both read
	/// it.
	/// </summary>
	public float widthCurrentPosition = 180;
	SimpleTimerTimeBased simpleTime;
	RandomGenerator randomGen = new RandomGenerator();
	public float size = 1;
	public new ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.FX_SPECTRUM_BAR_SIDE_1_ANIM;
	public bool basedOnTimeline = true;

	public FxSpectrumBar() {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		physicComponent = PhysicComponent.addToActor(this);
	}

	public override void destroy() {
		base.destroy();
		destroyAllBars();
	}

	public override void setRandomPos() {
	}

	public void fadeOut(float speed) {
		
		foreach (var s in allSingles) {
			s.fadeOut(speed);
		}
	}

	public override void start() {
		base.start();
		// Fires every widthRandomDelay; checkToChangeWidth resets it each time it completes.
		simpleTime = SimpleTimerTimeBased.addToActor((int)widthRandomDelay, this);

		float calculatedWidthStep = widthStep * size;
		for (int i = 0; i < max; i++) {
			FxSpectrumBarSingle sp = new FxSpectrumBarSingle();
			// Every piece starts one step along the angle; refreshBars repositions each one on the
			// next refresh or update.
			sp.px = px + MyMath.myCos(rotation) * calculatedWidthStep;
			sp.py = py + MyMath.mySin(rotation) * calculatedWidthStep;
			sp.scale = size;
			allSingles.push(sp);
		}

		// Seeding from widthOffset makes the sequence of random target widths repeat for the same
		// widthOffset.
		randomGen.seed = (uint)widthOffset;
	}

	public void animBoss2Start() {
		// Jumps the length to 1000 so the easing shrinks it back toward width while each piece
		// blinks.
		widthCurrentPosition = 1000;
		foreach (var sp in allSingles) {
			sp.blink();
		}
	}

	void destroyAllBars() {
		while (allSingles.Length > 0) {
			FxSpectrumBarSingle sp = allSingles.pop();
			sp.destroy();
		}
	}

    public override void onOutroTimeComplete()
    {
        base.onOutroTimeComplete();
		if (basedOnTimeline) {
			fadeOut(0.1f);
		}
    }

    public override void refresh() {
		base.refresh();
		refreshBars();
	}

	public override void initWithMetaspawn(MetaSpawn m) {
		base.initWithMetaspawn(m);
		rotation = m.metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);
		// SIZE is a percentage, so 150 gives 1.5, then it is clamped to 0.1–3.
		size = m.metaParams.getNumber(ModelParamEnum.SIZE) * 0.01f;
		widthOffset = m.metaParams.getNumber(ModelParamEnum.WIDTH);
		widthRandom = m.metaParams.getNumber(ModelParamEnum.WIDTH_RANDOM);

		rotation = Utils.minMax(rotation, 0, 360);
		size = Utils.minMax(size, 0.1f, 3);
		widthOffset = MathFlash.max(widthOffset, 0);
		widthRandom = MathFlash.max(widthRandom, 0);

		reversed = m.metaParams.getBool(ModelParamEnum.REVERSE_ANIM);
		max = m.metaParams.getNumber(ModelParamEnum.LIMIT);
		wiggleSpeed = m.metaParams.getNumber(ModelParamEnum.WIGGLE_SPEED) * 0.01f;
		widthRandomDelay = m.metaParams.getNumber(ModelParamEnum.WIDTH_RANDOM_DELAY);

		wiggleSpeed = Utils.minMax(wiggleSpeed, 0, 1);

		string id = m.metaParams.getMetaParam(ModelParamEnum.CUSTOM_CHOICE).simpleValue;
		modelAnim = ModelFlashAnimationEnum.getFromId(id);
		if (modelAnim.isNull) modelAnim = ModelFlashAnimationEnum.FX_SPECTRUM_BAR_SIDE_1_ANIM;
	}

	void refreshBars() {
		FxSpectrumBarSingle bar;
		bool shouldBar = false;
		bool isLast = false;
		float calculatedWidthStep = widthStep * size;

		bool allDestroyed = true;

		// Example: widthCurrentPosition 180 and widthStep 67 give getNumBar 3, so pieces 0 and 1
		// sit at 0 and 67*size, and piece 2 is last at (180 - 67)*size = 113*size.
		for (int i = 0; i < allSingles.length; i++) {

			shouldBar = i < getNumBar();
			isLast = i == getNumBar() - 1;

			bar = allSingles[i];

			// Pieces destroyed by their fade are skipped; allDestroyed stays true only if every
			// piece is destroyed.
			if (bar.destroyed)
				continue;
			allDestroyed = false;

			if (shouldBar) {
				bar.show();
			} else {
				bar.hide();
			} 
			// The i > 0 check keeps a lone first piece at the origin instead of at the current
			// length minus one step.
			if (isLast && i > 0) {
				float calculatedWidthStepLast = widthCurrentPosition * size - calculatedWidthStep;
				bar.px = px + MyMath.myCos(rotation) * calculatedWidthStepLast;
				bar.py = py + MyMath.mySin(rotation) * calculatedWidthStepLast;
			} else {
				bar.px = px + MyMath.myCos(rotation) * calculatedWidthStep * i;
				bar.py = py + MyMath.mySin(rotation) * calculatedWidthStep * i;
			}
			bar.isLast = isLast;
			bar.modelAnim = modelAnim;
			bar.isReversed = reversed;
			bar.rotation = rotation;
			bar.refresh();
		}
		// The started check stops this from firing before start; with no pieces at all it destroys
		// the spawn as soon as it has started.
		if (allDestroyed && started) {
			destroy();
		}
	}

	public override void receiveMessage(string str) {
		base.receiveMessage(str);
		string[] tab = str.Split('_');
		switch (tab[0]) {
			
			case "pulse":
				// "pulse_300" adds 300 to the length; a bare "pulse" adds 500.
				float numPulse = 500;
				if (tab.Length>1) {
					numPulse = FlashUtils.myParseFloat(tab[1]);
				}
				pulse((int)numPulse);
				break;
			default:
				break;
		}

	}

	public override void update() {
		base.update();

		checkToChangeWidth();
		// Closes the fraction wiggleSpeed of the gap each update: width 400, current 180 and
		// wiggleSpeed 0.2 give 224.
		widthCurrentPosition += (width - widthCurrentPosition) * wiggleSpeed;
		refreshBars();
	}

	void checkToChangeWidth() {
		if (!simpleTime.isCompleted())
			return;
		simpleTime.reset();

		// The new target is a random value scaled by widthRandom and offset by widthOffset.
		width = (float)randomGen.nextDouble() * widthRandom + widthOffset;
	}

	public int getNumBar() {
		// Divides by the unscaled widthStep; the +1 means a zero length still shows one piece.
		float f = widthCurrentPosition / widthStep;
		return MathFlash.floorInt(f) + 1;
	}

	public void pulse(int n) {
		widthCurrentPosition += n;
	}

	public static FxSpectrumBar create() {
		return new FxSpectrumBar();
	}

}
