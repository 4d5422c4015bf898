/*
 * Manages the in-game background: which animation frame comes from a ModelBackGround, the stage
 * clear color, and a ParallaxFake3d layer that show() creates and hide() destroys. When a spawn
 * message arrives through the LogicListenToSpawnMsg component, a random dark base tint is picked
 * and prct is set to 1. updateBackgroundColor then moves the stage color step by step toward that
 * tint. The static lastStageColor stores the last color written, and each step starts from it. The
 * static instance gives destroyFake3d access to the live background.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxBackground : Actor {
	/// <summary>
	/// Every setBackGroundColor call overwrites this value; updateBackgroundColor reads it as the
	/// color to move away from.
	/// </summary>
	public static uint lastStageColor = 0x2C364C;
	static FxBackground instance;
	public int crntColorR, crntColorG, crntColorB;
	/// <summary>
	/// Weight from 0 to 1 of how far above the base tint the target color sits. pickRandomColor
	/// sets it to 1 and updateBackgroundColor lowers it.
	/// </summary>
	public float prct;

	public ParallaxFake3d fake3d;
	public ModelBackGround modelBackGround;
	public LogicListenToSpawnMsg logicListen;

	// ----------------------------------------------------
	public FxBackground() {
		GameScene.instance.logicManager.add(this);
		name = "FxBackground";

		logicListen = LogicListenToSpawnMsg.addToActor(this);
		logicListen.onReceiveMsg.addCallback(new Callback(onReceiveMsg));
		logicListen.name = this.name;

		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backgroundVisual, ModelFlashAnimationEnum.FX_BG_INGAME_ANIM);
		renderComponent.animView.scaleX = 1.5f;

		px = CameraFlash.mainCamera.boundsFOV.left - 40;
		py = CameraFlash.mainCamera.boundsFOV.top;

		// show() followed by hide() leaves the background with its anim hidden and no parallax
		// layer, whatever state it had before.
		show();
		hide();
		prct = 0;

		// refresh() dereferences modelBackGround, so a background has to be set before any
		// refresh. This call sets one and applies its frame and stage color.
		setBackground(ModelBackGroundEnum.BLACK);
		instance = this;
	}

	void onReceiveMsg() {
		receiveMsg(logicListen.lastMsg);
	}

	void receiveMsg(string str) {
		pickRandomColor();
	}

	public void destroyFakeParallax() {
		if (fake3d != null) {
			fake3d.destroy();
		}
		fake3d = null;
	}

	public void onLevelStart() {
		if (isModelSongForcingBlack()) {
			// force background to black
			setBackground(ModelBackGroundEnum.BLACK);
		}
	}

	// ----------------------------------------------------
	// PUBLIC
	// ----------------------------------------------------
	public override void refresh() {
		base.refresh();
		renderComponent.setAnim(ModelFlashAnimationEnum.FX_BG_INGAME_ANIM);
		renderComponent.animView.gotoAndStop(modelBackGround.frame);
		renderComponent.animView.sendToBack();

		setBackGroundColor(modelBackGround.stageColor);
	}

	// ----------------------------------------------------
	public ModelBackGround getRandomBackgroundDiffThanCurrent() {
		if (isModelSongForcingBlack()) {
			return ModelBackGroundEnum.BLACK;
		}
		ModelBackGround modelPrevBackGround = modelBackGround;
		// Draws at most 10 times until a draw differs from the current background. If all 10 draws
		// match, the last draw is returned, and it equals the current background.
		for (int i = 0; modelBackGround.isEquals(modelPrevBackGround) && i < 10; modelPrevBackGround = getRandomBackgroundBasedOnProgress(), i++);

		return modelPrevBackGround;
	}

	// ----------------------------------------------------
	public ModelBackGround getRandomBackgroundBasedOnProgress() {
		MetaGameProgress metaPrgress = MetaGameProgress.instance;
		// In story mode with a last entered song, that song's map supplies the background, and the
		// force-black check below is skipped for this case.
		if (metaPrgress.modelTypeOfGame.isStoryMode()) {
			if (!metaPrgress.metaStoryProgress.lastEnteredSong.isNull) {
				return metaPrgress.metaStoryProgress.lastEnteredSong.map.getRandomBackground();
			}
		}
		
		if (isModelSongForcingBlack()) {
			return ModelBackGroundEnum.BLACK;
		}
		return ModelBackGroundEnum.pickRandom();
	}

	// ----------------------------------------------------
	bool isModelSongForcingBlack() {
		ActorNormalLevelLogic normalLogic = GameScene.instance.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
		// When no ActorNormalLevelLogic is registered there is no song to ask, so black is not
		// forced.
		if (normalLogic == null) {
			return false;
		}
		return normalLogic.getCurrentModelSong().forceBackgroundAsBlack();
	}

	// ----------------------------------------------------
	public void setBackground(ModelBackGround pModelBackGround) {
		modelBackGround = pModelBackGround;
		refresh();
	}

	// ----------------------------------------------------
	public static void setBackGroundColor(uint color) {
		// Writes the stage color and keeps a copy, so the next easing step continues from this
		// exact color.
		MainGame.stage.color = color;
		lastStageColor = color;
	}

	// ----------------------------------------------------
	public void pickRandomColor() {
		// Each channel gets a small base value between 0 and 10, which keeps the tint near black.
		crntColorR = Utils.pickIntBetween(MathFlash.random(), 0, 10);
		crntColorG = Utils.pickIntBetween(MathFlash.random(), 0, 10);
		crntColorB = Utils.pickIntBetween(MathFlash.random(), 0, 10);
		prct = 1;
	}

	// ----------------------------------------------------
	public override void update() {
		base.update();
	}

	// ----------------------------------------------------
	internal void hide() {
		destroyFakeParallax();
		if (renderComponent.animView.hasAnim())
			renderComponent.animView.anim.visible = false;
	}

	// ----------------------------------------------------
	public void show() {
		if (fake3d != null) return;
		fake3d = new ParallaxFake3d();
		if (renderComponent.animView.hasAnim()) {
			renderComponent.animView.anim.visible = true;
		}
	}

	// ----------------------------------------------------
	public void updateBackgroundColor() {
		// Target per channel is base + ceil((min(base + 100, 200) - base) * prct). For example,
		// base R 4 with prct 1 gives 104, and with prct 0 gives 4.
		int r0 = crntColorR;
		int r1 = crntColorR + 100;
		int g0 = crntColorG;
		int g1 = crntColorG + 100;
		int b0 = crntColorB;
		int b1 = crntColorB + 100;

		r1 = MathFlash.minInt(r1, 200);
		g1 = MathFlash.minInt(g1, 200);
		b1 = MathFlash.minInt(b1, 200);

		int rDiff = r1 - r0;
		int gDiff = g1 - g0;
		int bDiff = b1 - b0;

		int r2 = r0 + MathFlash.ceilInt(rDiff * prct);
		int g2 = g0 + MathFlash.ceilInt(gDiff * prct);
		int b2 = b0 + MathFlash.ceilInt(bDiff * prct);


		// Splits the previous 0xRRGGBB color into its three 0 to 255 channels.
		int prevR = (int)(lastStageColor >> 16) & 0xFF;
		int prevG = (int)(lastStageColor >> 8) & 0xFF;
		int prevB = (int)(lastStageColor >> 0) & 0xFF;

		// Each channel moves 10% of the remaining distance, rounded up. For example, prevR 0
		// toward 104 gives 0 + ceil(10.4) = 11, then 11 + ceil(9.3) = 21. A positive gap always
		// moves at least 1.
		int r3 = prevR + MathFlash.ceilInt((r2 - prevR) * 0.1f);
		int g3 = prevG + MathFlash.ceilInt((g2 - prevG) * 0.1f);
		int b3 = prevB + MathFlash.ceilInt((b2 - prevB) * 0.1f);

		uint nextColor = 0;
		// Packs the channels back into 0xRRGGBB.
		nextColor |= ((uint)r3 << 16);
		nextColor |= ((uint)g3 << 8);
		nextColor |= ((uint)b3);

		setBackGroundColor(nextColor);

		// Fades the lighter part of the target out. At game speed 1, prct falls from 1 to about 0
		// in 10 calls. Once prct is no longer above 0 it stops changing.
		if (prct > 0) {
			prct -= GameSpeed.getSpeed() * 0.1f;
		}
	}

	// ----------------------------------------------------
	public static void destroyFake3d() {
		// Nothing happens when no background exists yet or the last one was already destroyed.
		if (instance == null) return;
		if (instance.destroyed) return;

		instance.destroyFakeParallax();
	}

}
