/*
 * Base class for visual effects. Init registers the actor with the scene's effects manager.
 * createFx builds a plain effect with a render component at a position. explosion uses createFx to
 * scatter numParticules quarter-scale hero-shape particles, each with rotation, slow-down and fade
 * components.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class GameEffect : VisualColActor {
	public GameEffect() {
	}
	public override void Init() {
		base.Init();
		GameScene.instance.fxManager.add(this);
	}

	public static GameEffect createFx(DisplayObjectContainer visualContainer, ModelFlashAnimation animId, float x, float y) {
		GameEffect result = new GameEffect();
		result.renderComponent = RenderComponent.addToActor(result, visualContainer, animId);
		result.px = x;
		result.py = y;
		result.refresh();
		return result;
	}

	public static void explosion(int x, int y, ModelPlayerShape pShape, int numParticules) {
		for (int i = 0; i < numParticules; i++) {
			Actor particule = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.HERO_SHAPE, x, y);
			particule.renderComponent.animView.scaleX = 0.25f;
			particule.renderComponent.animView.scaleY = 0.25f;
			particule.physicComponent = PhysicComponent.addToActor(particule);
			// random() * 20 - 10 gives -10 to 10. For example, 0.75 gives 5.
			particule.physicComponent.vx = MathFlash.random() * 20 - 10;
			particule.physicComponent.vy = MathFlash.random() * 20 - 10;
			// The shape's frame selects which hero shape each particle shows.
			particule.renderComponent.animView.gotoAndStop(pShape.frame);
			LogicFadeInAlphaToDestroy logicFadeIn = LogicFadeInAlphaToDestroy.addToActor(particule);
			logicFadeIn.wait = 30;
			logicFadeIn.useGameSpeed = false;
			LogicSlowDownFadeOut.addToActor(particule);
			LogicRotate.addToActor(particule).rotateSpeed = 10;
			EffectFadeOut.addToActor(particule, 15);
		}
	}
}
