/*
 * Fills an area larger than the screen with a grid of pentagon construction effects. Each effect
 * is frozen on frame 1, scaled to its cell and tinted. The grid is handed to
 * LogicConstructionExplode, which animates it outward from the explode point. The actor is
 * registered with the fx manager, and the grid is built in start(), so radiusSpeed and
 * radiusSpeedSpeed must be set before then.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxConstructionPentagonWallAnim : Actor {
	private uint color;
	public float width = 13;
	public float height = 10;
	public int widthPerSquare = 50;
	public int heightPerSquare = 50;
	VectorFlash<GameEffect> allSquares = new VectorFlash<GameEffect>();
	Point explodeFrom = new Point();
	public int offset = 400;

	public float radiusSpeed = 15;
	public float radiusSpeedSpeed = 0.05f;
	
	public FxConstructionPentagonWallAnim (float pX, float pY, uint pColor) {
		MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
		explodeFrom.x = pX;
		explodeFrom.y = pY;
		color = pColor;
	}

	public override void start () {
		base.start();
		width = MathFlash.ceil((ResolutionManager.getGameWidth() + offset)/widthPerSquare);
		// The row count adds 500 of extra height to the screen height and the offset.
		height = MathFlash.ceil((ResolutionManager.getGameHeight() + offset+500)/heightPerSquare);
		
		float sX = 0;
		float sY = 0;
		for (int j = 0; j < height; j++) {
			// Half the offset is subtracted, so the grid begins 200 before the actor's position on
			// each axis.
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
		// The list is dropped after the base destroy.
		allSquares = null;
	}
	
	void explodeFromPosition(){
		LogicConstructionExplode logicMc = new LogicConstructionExplode(allSquares, explodeFrom);
		// The speeds are copied once into the explode logic.
		logicMc.radiusSpeed = radiusSpeed;
		logicMc.radiusSpeedSpeed = radiusSpeedSpeed;
		addComponent(logicMc);
	}
	
	
	GameEffect buildTriangle(float x, float y){
		GameEffect eff = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_PENTAGON_CONSTRUCTION_ANIM_ANIM, (int)(x), (int)(y));
		eff.renderComponent.animView.gotoAndStop(1);
		
		// A 50-pixel cell gives a scale of 0.5.
		eff.renderComponent.animView.setScale(widthPerSquare/100f);
		eff.renderComponent.animView.fps = 30;
		
		Utils.setColorUnity(eff.renderComponent.animView.anim, color);
		MovieClip colorTarget = eff.renderComponent.animView.anim.getChildByName("squareMc") as MovieClip;
		Utils.setColorUnity(colorTarget.getChildAt(0), color);
		return eff;
	}
}
