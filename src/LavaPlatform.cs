/// <summary>
/// Spawns a lava platform that rises from the bottom of the screen and pauses briefly at the peak
/// of its jump. It then falls under gravity until it leaves the camera bounds. While active it
/// throws round spikes and sends a medium wave into the water.
/// </summary>
public class LavaPlatform : Spawn {
    private LavaPlatformParticle logicParticle;

    public float wait = 15;
    private LogicMoveSubStepWaterIfPresent logicMoveWater;

    public LavaPlatform():base(){
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_BOSS_VOLCAN_LAVA_PLATFORM_ANIM);
        renderComponent.animView.sendToBack();
        physicComponent = PhysicComponent.addToActor(this);
        // With vy -20 and gravY 1, the platform rises for about 20 updates before vy reaches 0.
        physicComponent.gravY = 1;
        physicComponent.vy = -20;
        LogicDestroyOutsideOfCamBounds.addToActor(this);
        logicParticle = new LavaPlatformParticle(this);
        addComponent(logicParticle);
        logicMoveWater = new LogicMoveSubStepWaterIfPresent();
    }

    public override void start() {
        base.start();
        logicMoveWater.fakeWaveMedium(px);
    }

    public override void update() {
        base.update();
        checkToStopAtEnd();
    }

    /// <summary>
    /// After the peak, vy is zeroed each update while wait is above 0. With wait at 15, the
    /// platform hangs for about 15 updates and then starts to fall.
    /// </summary>
    private void checkToStopAtEnd() {
        if (physicComponent.vy < 0) {
            return;
        }
        if (wait <= 0) {
            return;
        }
        wait--;
        physicComponent.vy = 0;
    }

    public override void setRandomPos() {

    }

    public new static LavaPlatform create() {
        LavaPlatform bh = new LavaPlatform();
        return bh;
    }
}
