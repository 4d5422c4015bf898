/*
 * Fills an area larger than the screen with a grid of circle construction effects. Each effect is
 * frozen on frame 1, scaled to its cell and tinted with the given color. The whole set is handed
 * to LogicConstructionExplode, which animates it outward from the explode point. The actor is
 * registered with the scene's fx manager, and the grid is built in start(), so the radius speeds
 * must be set before then.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxConstructionCircleWallAnim : Actor {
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
	
	public FxConstructionCircleWallAnim (float pX, float pY, uint pColor) {
		MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
		explodeFrom.x = pX;
		explodeFrom.y = pY;
		color = pColor;
	}

	public override void start () {
		base.start();
		// A 1920-wide screen gives ceil((1920+400)/50) = 47 columns. The row count adds another
		// 500 of height before dividing.
		width = MathFlash.ceilInt((float)(ResolutionManager.getGameWidth()+offset)/widthPerSquare);
		height = MathFlash.ceilInt((ResolutionManager.getGameHeight()+offset+500f)/heightPerSquare);

		float sX = 0;
		float sY = 0;
		for (int j = 0; j < height; j++) {
			// Cells are centred, and subtracting half the offset pushes the grid 200 past the
			// actor's top-left corner.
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
		// The speeds are copied once when the grid is built, so later changes to these fields have
		// no effect.
		logicMc.radiusSpeed = radiusSpeed;
		logicMc.radiusSpeedSpeed = radiusSpeedSpeed;
		addComponent(logicMc);
	}


	GameEffect buildTriangle(float x, float y){
		GameEffect eff = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_CIRCLE_CONSTRUCTION_ANIM_ANIM, (int)(x), (int)(y));
		eff.renderComponent.animView.gotoAndStop(1);
		
		// A 50-pixel cell gives a scale of 0.5.
		eff.renderComponent.animView.setScale(widthPerSquare/100f);
		eff.renderComponent.animView.fps = 30;
		
		Utils.setColorUnity(eff.renderComponent.animView.anim, color);
		// The "squareMc" child is tinted as well as the root animation.
		MovieClip colorTarget = eff.renderComponent.animView.anim.getChildByName("squareMc") as MovieClip;
		Utils.setColorUnity(colorTarget.getChildAt(0), color);
		return eff;
	}
}
