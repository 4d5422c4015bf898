/// <summary>
/// Spawns falling drops over the view. Each time the timer completes, it is reset and one drop
/// effect is created at a random X within the camera bounds, 30 above the top of the field of view,
/// with a random scale. At frame 141 of the drop's animation, onDrop gives it gravity and a
/// downward speed and attaches a fade that destroys it.
/// </summary>
public class LogicMapIndustry_Part5_Drop : ActorComponent
{
    LogicMapIndustry_Part5 logicMap;
    SimpleTimer timer;

    public LogicMapIndustry_Part5_Drop(LogicMapIndustry_Part5 logicMapIndustry_Part5) 
    {
        this.logicMap = logicMapIndustry_Part5;
        timer = new SimpleTimer();
        // With wait at 0, the first drop comes after a full waitMax of 10.
        timer.wait = 0;
        this.timer.waitMax = 10f;
    }

    public override void start()
    {
        base.start();
    }

    public override void update()
    {
        base.update();
        this.checkTimer();
    }

    private void checkTimer()
    {
        this.timer.update();
        if (this.timer.isCompleted() == false) return;

        this.timer.reset();

        this.createDrop();
        
    }

    private void createDrop()
    {
        GameEffect fx = GameEffect.createFx(CameraFlashContainers.instance.fore2FxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_INDUSTRY_PART5_DROP, 0, 0);
        fx.px = CameraFlash.mainCamera.getRandomXInBounds(MathFlash.random());
        fx.py = CameraFlash.mainCamera.boundsFOV.top - 30;
        fx.physicComponent = PhysicComponent.addToActor(fx);
        fx.renderComponent.animView.isLooping = false;
        // A random value in [0, 1) gives a scale from 0.1 up to 0.35.
        fx.renderComponent.animView.setScale(MathFlash.random() * .25f + .1f);
        fx.refresh();

        LogicCallbackOnFrame.addCallbackOnFrame(fx, new Callback<GameEffect>(this.onDrop, fx), 141, fx.renderComponent.animView.anim).hasToTriggerWhenGreater = true;
    }

    private void onDrop(GameEffect fx)
    {
        // Gravity is random in [0.05, 0.15), and the drop starts falling at speed 5 with a
        // kickback of -20. After a wait of 60 it fades from alpha 0.5 at 0.1 per step until it is
        // destroyed.
        fx.physicComponent.gravY = .05f + MathFlash.random() * 0.1f;
        fx.physicComponent.vx = 0;
        fx.physicComponent.vy = 5;
      
        EffectKickBack.addToActor(fx, 0, -20);
        LogicFadeInAlphaToDestroy logic = LogicFadeInAlphaToDestroy.addToActor(fx);
        logic.wait = 60;
        logic.alpha = .5f;
        logic.alphaFadeSpeed = 0.1f;

    }
}
