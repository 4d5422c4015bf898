/// <summary>
/// Spawns ambient particle effects in bursts. Each update advances timer, and every time it
/// completes, two circle particles are created. Each particle is placed 100 units beyond a random
/// edge of the main camera's view and given a LogicGotoEaseInOut aimed at the camera position with
/// y reduced by 20, read at spawn time. Size, speed and fade settings are randomised per particle.
/// When timer2 reports completion, checkToRipple instead plays a one-shot dash animation near (x,
/// y) on the back FX layer.
/// </summary>
internal class LogicThrowShitCheatDetected : ActorComponent {
    
    public float x;
    public float y;
    public SimpleTimer timer = new SimpleTimer();
    public SimpleTimer timer2 = new SimpleTimer();
    
    public float spd = 1f;
    
    public LogicThrowShitCheatDetected() {
        timer = new SimpleTimer();
        timer.waitMax = 1f;
        timer2 = new SimpleTimer();
        timer2.waitMax = 35f;
    }

    public override void update() {
        base.update();

        // timer is advanced before the checks, so a completion reached this frame is handled in
        // the same update.
        timer.update();
        checkToCreateNew();
        checkToRipple();
    }

    void checkToCreateNew() {
        if (!timer.isCompleted()) return;
        // Reset comes before spawning, so the next burst waits a full waitMax again.
        timer.reset();
        
        createOne();
        createOne();
    }

    void checkToRipple() {
        if (!timer2.isCompleted()) return;
        timer2.reset();
        
        createRipple();
    }

    void createRipple() {
        GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_DASH_ANIM, x, y);
        
        // The offset is random() * 60 - 30 on each axis; a random() of 0.25 gives 0.25 * 60 - 30 =
        // -15.
        fx.px += MathFlash.random() * 60 - 30;
        fx.py += MathFlash.random() * 60 - 30;
    }

    
    void createOne() {
        GameEffect fx = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_PARTICULE_CIRCLE, x, y);
        // This overwrites the px/py that createFx was given, so x and y do not affect where these
        // particles start.
        setRandomPosOnEdge(fx);
        
        LogicGotoEaseInOut logicGoTo = fx.addComponent(new LogicGotoEaseInOut()) as LogicGotoEaseInOut;
        logicGoTo.pos.x = CameraFlash.mainCamera.px;
        logicGoTo.pos.y = CameraFlash.mainCamera.py - 20;
        logicGoTo.distToEaseOut = 20;
        
        
        
        
        // Faster particles are drawn smaller: random() 0 gives maxSpd 1 and scale 1.5, while
        // random() 0.5 gives maxSpd 1.5 and scale 0.5 + 0.5 = 1.0.
        float maxSpd = 1 + MathFlash.random() * 1;
        float scale = 0.5f + (2 - maxSpd);
        logicGoTo.speedUp(maxSpd);
        fx.renderComponent.animView.gotoAndStop(1);
        fx.renderComponent.animView.setScale(scale);
        Utils.setColorUnity(fx.renderComponent.animView.anim, 0xD5F6FC);
        
        fx.px += MathFlash.random() * 10 - 5;
        fx.py += MathFlash.random() * 10 - 5;
        
        
        // Only about half the particles get EffectFadeOut, and its integer argument grows with
        // speed: maxSpd 1.5 gives floorInt(15 + 22.5) = 37.
        if (MathFlash.random() < 0.5f) EffectFadeOut.addToActor(fx, MathFlash.floorInt(15 + maxSpd * 15), 0xFFFFFF);
        
        // Attached to every particle whatever the coin flip above decided; wait and alphaFadeSpeed
        // are set on the instance that addToActor returns.
        LogicFadeInAlphaToDestroy logic = LogicFadeInAlphaToDestroy.addToActor(fx);
        logic.wait = 30;
        logic.alphaFadeSpeed = 0.05f;
    }
    
    public void setRandomPosOnEdge(Actor fx) {
        // outbound is both the margin passed to the in-bounds pickers and the distance pushed past
        // the view edge.
        int outbound = 100;
        fx.px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MathFlash.random(), outbound);
        fx.py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MathFlash.random(), outbound);
        
        // The first flip chooses a vertical or horizontal edge and the second chooses the side.
        // Only that coordinate is overwritten; the other keeps its random in-bounds value, so the
        // particle lands along that edge. For example, flips below 0.5 and then at or above 0.5
        // give px = boundsFOV.right + 100 with py unchanged.
        if (MathFlash.random() < 0.5) {
            if (MathFlash.random() < 0.5) fx.px = CameraFlash.mainCamera.boundsFOV.left - outbound;
            else fx.px = CameraFlash.mainCamera.boundsFOV.right + outbound;
        } else {
            if (MathFlash.random() < 0.5) fx.py = CameraFlash.mainCamera.boundsFOV.top - outbound;
            else fx.py = CameraFlash.mainCamera.boundsFOV.bottom + outbound;
        }
    }
}
