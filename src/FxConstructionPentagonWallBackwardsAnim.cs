/*
 * Builds the reverse of the pentagon wall as UI effects. The public grid list goes to
 * LogicConstructionExplodeBackwards without speed settings. The grid is shifted by the full offset
 * and gets no extra rows.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxConstructionPentagonWallBackwardsAnim : Actor {
	private uint color;
	public float width = 13;
	public float height = 10;
	public int widthPerSquare = 50;
	public int heightPerSquare = 50;
	public VectorFlash<UIEffect> allSquares = new VectorFlash<UIEffect>();
	Point explodeFrom = new Point();
	public int offset = 400;
	
	public FxConstructionPentagonWallBackwardsAnim (float pX, float pY, uint pColor) {
		MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
		explodeFrom.x = pX;
		explodeFrom.y = pY;
		color = pColor;
	}
	
	public override void start () {
		base.start();
		width = MathFlash.ceil((ResolutionManager.getGameWidth() + offset)/widthPerSquare);
		height = MathFlash.ceil((ResolutionManager.getGameHeight() + offset)/heightPerSquare);
		
		float sX = 0;
		float sY = 0;
		for (int j = 0; j < height; j++) {
			// Subtracting the full 400 offset puts the first row centre 375 above the actor for a
			// 50-pixel cell.
			sY = py+j*heightPerSquare + heightPerSquare*0.5f - offset;
			for (int i = 0; i < width; i++) {
				sX = px+i*widthPerSquare + widthPerSquare*0.5f - offset;
				UIEffect sq = buildTriangle(sX, sY);
				allSquares.push(sq);
			}
		}
		explodeFromPosition();
	}

	void explodeFromPosition(){
		LogicConstructionExplodeBackwards logicMc = new LogicConstructionExplodeBackwards(allSquares, explodeFrom);
		addComponent(logicMc);
	}
	
	
	UIEffect buildTriangle(float x, float y){
		// This is a UI effect, so no layer container is passed, unlike the forward version.
		UIEffect eff = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_PENTAGON_CONSTRUCTION_ANIM_ANIM, (int)(x), (int)(y));
		eff.renderComponent.animView.gotoAndStop(1);
		
		eff.renderComponent.animView.setScale(widthPerSquare/100f);
		eff.renderComponent.animView.fps = 30;
		
		Utils.setColorUnity(eff.renderComponent.animView.anim, color);
		// The "squareMc" child is tinted as well as the root.
		MovieClip colorTarget = eff.renderComponent.animView.anim.getChildByName("squareMc") as MovieClip;
		Utils.setColorUnity(colorTarget.getChildAt(0), color);
		return eff;
	}
}
