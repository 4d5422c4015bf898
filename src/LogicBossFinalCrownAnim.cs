/*
 * Drops BossFinal1 into view for the crown animation and shakes it as that animation nears its
 * end. tweenY moves from -1000 to 0, and each update sets the boss's y to the camera's y plus that
 * value. The tween is attached to the boss in start, not in the constructor.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicBossFinalCrownAnim : ActorComponent {

    private BossFinal1 boss;
    public TweenNumberComponent tweenY;

    public LogicBossFinalCrownAnim(BossFinal1 pBoss) {
        tweenY = new TweenNumberComponent();
        boss = pBoss;
        tweenY.gotoValue = 0;
        tweenY.value = -1000;
    }

    public override void start() {
        base.start();
        boss.addComponent(tweenY);
    }

    public override void update() {
        base.update();
        refreshPos();
        refreshShake();
    }

    private void refreshPos() {
        boss.py = CameraFlash.mainCamera.py + tweenY.value;
    }

    private void refreshShake() {
        if (!isValidAnim()) {
            return;
        }
        int currentFrame = boss.renderComponent.animView.getCurrentFrame();
        // Shakes are added only on every fourth frame.
        if (currentFrame%4 != 0) {
            return;
        }

        // Intensity rises linearly from frame 92: with 132 frames, frame 112 gives 20/40 = 0.5, so
        // the shake is 5 on each axis.
        int StartFrameShakeAnim = 92;
        int nbframe = boss.renderComponent.animView.getNbFrames();

        int frameForIntensity = currentFrame - StartFrameShakeAnim;
        if (frameForIntensity < 0) {
            return;
        }
        int maxFrameForIntensity = (nbframe - StartFrameShakeAnim);

        float intensity = (float)frameForIntensity/maxFrameForIntensity;

        EffectShake.addToActor(boss, 10*intensity, 10*intensity);
    }

    public void startUpsideDown() {
        boss.px = CameraFlash.mainCamera.px;
        // Setting the value straight to 0 skips the drop and puts the boss at the camera's y at
        // once.
        tweenY.value = 0;
        refreshPos();
    }

    public bool isValidAnim() {
        if (boss.renderComponent.isPlayingAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_1_CROWN_INTRO_2_ANIM)) {
            return true;
        }
        return false;
    }
}
