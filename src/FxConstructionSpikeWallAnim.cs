/*
 * Fills the camera's field of view, plus a margin, with spike construction tiles on the map's back
 * layer, each frozen on frame 1 at full scale. The grid goes to LogicConstructionExplode, which
 * animates it outward from the explode point using this actor's speeds. The grid size comes from
 * the camera's current FOV, not from the game resolution.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

class FxConstructionSpikeWallAnim : Actor {
	private uint color;
	/// <summary>
	/// The constructor sets this to false, so buildTriangle skips tinting and color is stored
	/// without being applied.
	/// </summary>
	private bool hasToSetColor;
	public float width = 52;
	public float height = 40;
	public int widthPerSquare = 140;
	public int heightPerSquare = 140;
	VectorFlash<GameEffect> allSquares = new VectorFlash<GameEffect>();
	Point explodeFrom = new Point();

	public float radiusSpeed = 20;
	public float radiusSpeedSpeed = 0.03f;
	
	public int offset = 400;
	
	public FxConstructionSpikeWallAnim (float pX, float pY, uint pColor) {
		MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
		explodeFrom.x = pX;
		explodeFrom.y = pY;
		color = pColor;
		hasToSetColor = false;
	}
	
	public override void start () {
		base.start();
		// An FOV width of 1920 gives ceil((1920+400)/140) = 17 columns. Rows add 500 of extra
		// height.
		width = MathFlash.ceilInt((CameraFlash.mainCamera.boundsFOV.width + offset)/widthPerSquare);
		height = MathFlash.ceilInt((CameraFlash.mainCamera.boundsFOV.height + offset+500f)/heightPerSquare);
		
		float sX = 0;
		float sY = 0;
		for (int j = 0; j < height; j++) {
			// Half the offset is subtracted, so the grid starts 200 before the actor's position.
			sY = py+j*heightPerSquare + heightPerSquare*0.5f - offset*0.5f;
			for (int i = 0; i < width; i++) {
				sX = px+i*widthPerSquare + widthPerSquare*0.5f - offset*0.5f;
				GameEffect sq = buildTriangle(sX, sY);
				allSquares.push(sq);
			}
		}
		explodeFromPosition();
	}
	
	public override void destroy () {
		base.destroy();
		allSquares = null;
	}
	
	void explodeFromPosition(){
		LogicConstructionExplode logicMc = new LogicConstructionExplode(allSquares, explodeFrom);
		logicMc.radiusSpeed = radiusSpeed;
		logicMc.radiusSpeedSpeed = radiusSpeedSpeed;
		addComponent(logicMc);
	}
	
	
	GameEffect buildTriangle(float x, float y){
		GameEffect eff = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.FX_SPIKE_CONSTRUCTION_ANIM, (int)(x), (int)(y));
		// Each new tile is sent behind the others already on the map back layer.
		eff.renderComponent.animView.sendToBack();
		eff.renderComponent.animView.gotoAndStop(1);

		eff.renderComponent.animView.setScale(1);
		eff.renderComponent.animView.fps = 30;

		// The tint is applied only when hasToSetColor is true.
		if (hasToSetColor) {
			Utils.setColorUnity(eff.renderComponent.animView.anim, color);
			MovieClip colorTarget = eff.renderComponent.animView.anim.getChildByName("squareMc") as MovieClip;
			Utils.setColorUnity(colorTarget.getChildAt(0), color);
		}
		return eff;
	}
}
