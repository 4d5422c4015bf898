/*
 * Lays a zigzag trail of square effects across the screen in time with the music.
 * initWithMetaspawn turns the BPM param into a step delay, can place the spawner on the camera
 * edge opposite its travel side, and snaps its position to a grid of size. start offsets by half a
 * square and calls nextSquare. nextSquare spawns one square, steps one square along modelSide with
 * a sideways half-square swing that alternates each time, and reschedules itself on a music timer
 * until the spawner leaves the screen, then destroys itself. A "turn" message switches travel
 * between the start side and its clockwise neighbour.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxPlescoCheckerSquare:Spawn {

	public int numSquare;
	public float startingX;
	public float startingY;

	public VectorFlash<FxSquareAppearPreParadise> allSquares = new VectorFlash<FxSquareAppearPreParadise>();
	public float size = 40;

	public ModelSide modelSide = ModelSideEnum.UP;
	public ModelSide modelSideStart = ModelSideEnum.UP;
	public float delay = 0;
	public FxPlescoCheckerSquare():base() {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add (this);
	}

	override public void start() {
		base.start ();
		startingX = px;
		startingY = py;
		modelSideStart = modelSide;
		placeOffsetStart ();
		nextSquare ();
	}

	void placeOffsetStart() {
		// Half a square on each axis, with Y negated only for LEFT: size 40 adds 20 to px and 20
		// to py, or -20 to py for LEFT.
		var valX = size * 0.5f;
		var valY = size * 0.5f;
		if (modelSide.id == ModelSideEnum.DOWN.id) {

		}else if (modelSide.id == ModelSideEnum.LEFT.id) {
			valY *= -1;
		}else if (modelSide.id == ModelSideEnum.UP.id) {
		}
		else if (modelSide.id == ModelSideEnum.RIGHT.id) {
		}

		px += valX;
		py += valY;
		px = valX >= 0 ? MathFlash.floor (px) : MathFlash.ceil (px);
		py = valY >= 0 ? MathFlash.floor (py) : MathFlash.ceil (py);
	}

	override public void setRandomPos() {
		px = CameraFlash.mainCamera.getRandomXInBounds( MyMath.randomFromMetaSpawn(metaSpawn,0) );
		py = CameraFlash.mainCamera.getRandomYInBounds( MyMath.randomFromMetaSpawn(metaSpawn,0) );

	}
	override public void initWithMetaspawn(MetaSpawn m) {
		base.initWithMetaspawn (m);
		size = metaSpawn.metaParams.getNumber (ModelParamEnum.SIZE);
		var bpm = metaSpawn.metaParams.getNumber (ModelParamEnum.BPM);
		var startsFromEdge = metaSpawn.metaParams.getMetaParamStr ("startFromEdge").getSimpleValueAsBool();
		// One step per beat: 120 BPM gives freq 2 and delay 500, and zero or negative BPM falls
		// back to delay 1000. Size and delay are then held to at least 10.
		var freq = bpm/60f;
		if (freq <= 0) {
			freq = 1;
		}
		delay = (1000/freq);
		modelSide = metaSpawn.metaParams.getSide ();
		if (size < 10) {
			size = 10;
		}
		if (this.delay < 10) {
			delay = 10;
		}
		if (modelSide.hasToPickRandomSide==true) {
			modelSide = ModelSideEnum.pickRandomSide(MyMath.randomFromMetaSpawn(metaSpawn,0));
			startsFromEdge = true;
		}
		// A random side forces an edge start. The spawner goes to the edge opposite its travel
		// side, then shifts by one size in X for LEFT or in Y for UP.
		if (startsFromEdge==true) {
			modelSide.getOpposite ().setToCamEdgeWithOffset (this, 0);
			if (modelSide.id == ModelSideEnum.LEFT.id) {
				px += size;
			}
			if (modelSide.id == ModelSideEnum.UP.id) {
				py += size;
			}
		}
		// Grid snap: px 130 with size 40 becomes floor(3.25)*40 = 120.
		px = MathFlash.floor (px / size) * size;
		py = MathFlash.floor (py / size) * size;
		modelSideStart = modelSide;
		refresh ();

	}


	void nextSquare() {
		var fx = FxSquareAppearPreParadise.create ();
		var timelineWarning = metaSpawn.metaParams.getTimeline ().warningAsNumber();
		var timelineOutro = metaSpawn.metaParams.getTimeline ().outroAsNumber();
		// Each square gets its own meta spawn, timed one warning length after the current jukebox
		// position, with this spawner's warning and outro copied across.
		var meta = MetaSpawn.createInTime (ModelSpawnEnum.FX_SQUARE_APPEAR_STAY_PREPARADISE, timeline.getJukeboxPosition() + timelineWarning);
		meta.getTimeline().setWarning(timelineWarning);
		meta.getTimeline().setOutro(timelineOutro);

		fx.initWithMetaspawn (meta);

		fx.px = px;
		fx.py = py;
		if (isBiggerSquare () == true) {
			fx.renderComponent.animView.setAnim (ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_PRE_PARADISE_2_ANIM);
		}
		fx.renderComponent.animView.sendToBack ();
		fx.size = (int)size;
		fx.refresh ();
		allSquares.push (fx);
		numSquare++;
		// Twice the size is passed to the out-of-screen test, and the first failing check destroys
		// the spawner, which stops the timer chain.
		if (shouldCreateAnotherSquare () == true) {
			move ();
			TimerBasedOnMusic.addWaitCallbackToActor (this, new Callback (nextSquare), delay);
		} else {
			destroy ();
		}
	}

	bool isBiggerSquare() {
		return size >= 40;
	}

	public override void receiveMessage(string str) {
		switch (str) {
		case "turn":
			if (modelSide.isEquals (modelSideStart) == true) {
				modelSide = modelSideStart.getNextClockWise ();	
			} else {
				modelSide = modelSideStart;
			}
			startingX = px;
			startingY = py;
			break;

		}
	}
	void move() {
		setOffset();
		if (modelSide.isVertical == true) {
			py += size * MyMath.mySin (modelSide.getAngle());	
		} else {
			px += size * MyMath.myCos (modelSide.getAngle());	
		}
	}

	void setOffset() {
		if (modelSide.isVertical == true) {
			// The sideways swing is half a square off the start line, with the sign chosen by
			// isLeft, so squares alternate sides and form a checker pattern.
			px = startingX + ((size * (isLeft() ? -1 : 1)) *0.5f);	
		} else {
			py= startingY + ((size * (isLeft() ? -1 : 1)) * 0.5f);	
		}
	}

	bool isLeft() {
		if (modelSide.id == ModelSideEnum.DOWN.id || modelSide.id == ModelSideEnum.LEFT.id) {
			// Runs after the new square is pushed, so it uses the updated count. DOWN and LEFT
			// flip the parity so their swing starts on the other side.
			return allSquares.Length%2==1;
		} 
		return allSquares.Length%2==0;
	}

	bool shouldCreateAnotherSquare() {
		if (LogicDestroyOutsideOfCamBounds.isOutsideOfScreen(this,size*2,size*2) == true ) {
			return false;
		}
		return true;
	}

	static public FxPlescoCheckerSquare create() {
		FxPlescoCheckerSquare f = new FxPlescoCheckerSquare();
		return f; 
	}
}
