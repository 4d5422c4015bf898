/*
 * Builds the reverse spike wall as UI effects that are moved onto the map's back layer. Unlike the
 * forward version, it registers with the UI manager rather than the scene's fx manager. The grid
 * goes to LogicConstructionExplodeBackwards with fixed speeds, and the actor destroys itself when
 * that logic reports its end. The color is stored but not applied to the tiles.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

class FxConstructionSpikeWallAnimBackward : Actor {
	private uint color;
	public float width = 52;
	public float height = 40;
	public int widthPerSquare = 140;
	public int heightPerSquare = 140;
	public VectorFlash<UIEffect> allSquares = new VectorFlash<UIEffect>();
	Point explodeFrom = new Point();
	public int offset = 400;
	
	public FxConstructionSpikeWallAnimBackward (float pX, float pY, uint pColor) {
		UIBase.manager.add(this);
		explodeFrom.x = pX;
		explodeFrom.y = pY;
		color = pColor;
	}
	
	public override void start () {
		base.start();
		width = MathFlash.ceil((CameraFlash.mainCamera.boundsFOV.width + offset)/widthPerSquare);
		// An FOV height of 1080 gives ceil((1080+400+500)/140) = 15 rows.
		height = MathFlash.ceil((CameraFlash.mainCamera.boundsFOV.height + offset+500f)/heightPerSquare);
		
		float sX = 0;
		float sY = 0;
		for (int j = 0; j < height; j++) {
			sY = py+j*heightPerSquare + heightPerSquare*0.5f - offset*0.5f;
			for (int i = 0; i < width; i++) {
				sX = px+i*widthPerSquare + widthPerSquare*0.5f - offset*0.5f;
				UIEffect sq = buildSquare(sX, sY);
				allSquares.push(sq);
			}
		}
		explodeFromPosition();
	}
	
	void explodeFromPosition(){
		LogicConstructionExplodeBackwards logicMc = new LogicConstructionExplodeBackwards(allSquares, explodeFrom);
		// The speeds are fixed at 20 and 0.03, matching the forward spike wall's defaults.
		logicMc.radiusSpeed = 20;
		logicMc.radiusSpeedSpeed = 0.03f;
		addComponent(logicMc);
		// The actor destroys itself when the backward animation finishes.
		logicMc.onEnd.addCallback(new Callback(this.destroy));
	}
	
	
	UIEffect buildSquare(float x, float y){
		UIEffect eff = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPIKE_CONSTRUCTION_ANIM_2, (int)(x), (int)(y));
		eff.renderComponent.animView.gotoAndStop(1);
		
		eff.renderComponent.animView.setScale(1);
		eff.renderComponent.animView.fps = 30;
		// Each tile is sent to the back and then reparented to the map back layer, so it draws
		// with the map rather than the UI.
		eff.renderComponent.animView.sendToBack();
		eff.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.mapBackVisual);
		return eff;
	}
}
