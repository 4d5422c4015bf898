/*
 * A pooled square warning that damages targets. create reuses a pooled instance or builds a new
 * one, and destroy returns it to the pool; OnPool and OnUnPool take it out of and back into the
 * enemy manager. Its animation drives its phases: refresh sets the playback speed so the intro
 * lasts warningTime, and frame 120 turns damage on. Frame 130 may hold for outroTime before
 * jumping to frame 150, and the end of the animation destroys it. Callers set size, call
 * AddCallbacks and InitCol, and set warningTime before refresh.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;
using UnityEngine;
public class FxSquareAppearOptimized : Actor {


	public float size = 0;
	static ActorPool<FxSquareAppearOptimized> m_pool = new ActorPool<FxSquareAppearOptimized>();
	public float warningTime, outroTime;
	bool canDamage;
	float colScale;
	CallbackTimerEffect timerOutro;

	public FxSquareAppearOptimized() {
		Init();
	}

	void Init() {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_PRE_PARADISE_1_ANIM);
		renderComponent.animView.gotoAndPlay(1);
		// Reset here so a reused instance starts without old timings or damage.
		warningTime = 0;
		outroTime = 0;
		canDamage = false;
		refresh();
	}

	public void gotoFrame1() {
		renderComponent.animView.gotoAndPlay(1);
	}

	public void AddCallbacks() {

		renderComponent.animView.addEndCallback(new Callback(destroy));
		renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(onStrike), 120);
		renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(onWaitIdle), 130);
	}

	public void InitCol() {
		// Used as both width and height for the damage rectangle: size 40 gives 0.8.
		colScale = size / 50;
	}

	public override void destroy() {
		// The guard keeps a second destroy from pooling the same instance twice.
		if (destroyed) return;
		base.destroy();
		canDamage = false;
		m_pool.Pool(this);
	}

	public override void OnPool() {
		base.OnPool();
		MainGame.instance.gameSceneManager.gameScene.enemyManager.remove(this);
	}

	public override void OnUnPool() {
		base.OnUnPool();
		Init();
	}

	void onWaitIdle() {
		// With outroTime 0 the animation keeps playing to its end, which destroys the square.
		if (outroTime <= 0) return;
		renderComponent.animView.stop();
		timerOutro = CallbackTimerEffect.addWaitCallbackToActor(this, new Callback(startOutro), outroTime, true);
	}

	void startOutro() {
		renderComponent.animView.gotoAndPlay(150);
	}

	void onStrike() {
		renderComponent.animView.fps = 60f;
		canDamage = true;
	}

	public override void update() {
		base.update();
		if (canDamage)
			CollisionRectangleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, colScale, colScale, renderComponent.animView.rotation);
	}

	public override void refresh() {
		base.refresh();  
		renderComponent.animView.setScale(size * 0.05f);
		if (warningTime <= 0) {
			// With no warning, skips straight to frame 119 unless already past it.
			if (renderComponent.animView.getCurrentFrame() < 119) {
				renderComponent.animView.gotoAndPlay(119);
			}
		} else {
			// Scales 60 fps so the roughly 120 intro frames take warningTime ms: warningTime 1000
			// gives 120 fps, about one second.
			renderComponent.animView.fps = 60 * (2000 / warningTime);
		}
	}

	public static FxSquareAppearOptimized create() {
		FxSquareAppearOptimized v = m_pool.Unpool();
		if (v == null) {
			v = new FxSquareAppearOptimized();
		}

		return v;
	}

	public static int PoolSize() {
		return m_pool.Size;
	}

}
