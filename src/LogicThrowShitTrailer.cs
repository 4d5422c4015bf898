/// <summary>
/// Sprays particles out from (x, y) in bursts of three each time timer completes, each one using
/// whatever modelAnim holds at that moment. Every particle gets a PhysicComponent with a constant
/// pull in a random direction, spin from LogicRotate, and a fade-in from alpha 0 through
/// LogicAlphaOnOff. LogicDestroyOutsideOfCamBounds then removes it once it leaves the camera
/// bounds. When timer2 reports completion, a one-shot dash animation is played near (x, y) on the
/// map back layer.
/// </summary>
internal class LogicThrowShitTrailer : ActorComponent {
    
    public float x;
    public float y;
    public SimpleTimer timer = new SimpleTimer();
    public SimpleTimer timer2 = new SimpleTimer();
    
    public float spd = 1f;
    /// <summary>
    /// Public, so another component can change the particle animation; each createOne call reads it
    /// again.
    /// </summary>
    public ModelFlashAnimation modelAnim = Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.VOLCANO_BLUE_SPIKES;
    
    public LogicThrowShitTrailer() {
        timer = new SimpleTimer();
        timer.waitMax = 1f;
        timer2 = new SimpleTimer();
        timer2.waitMax = 35f;
    }

    public override void update() {
        base.update();

        timer.update();
        checkToCreateNew();
        checkToRipple();
    }

    void checkToCreateNew() {
        if (!timer.isCompleted()) return;
        timer.reset();
        
        // Three particles per completion here, against two in the edge-spawning variant.
        createOne();
        createOne();
        createOne();
    }

    void checkToRipple() {
        if (!timer2.isCompleted()) return;
        timer2.reset();
        
        createRipple();
    }

    void createRipple() {
        GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_DASH_ANIM, x, y);
        
        fx.px += MathFlash.random() * 60 - 30;
        fx.py += MathFlash.random() * 60 - 30;
    }

    
    void createOne() {
        GameEffect fx = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, this.modelAnim, x, y);
        
        fx.physicComponent = PhysicComponent.addToActor(fx);
        float angle = MathFlash.random() * 360;
        // maxSpd falls in 2 to 10 when random() is in 0 to 1. The scale formula shrinks as maxSpd
        // grows: random() 0 gives maxSpd 2, scale 0.5, and a drawn scale of 0.5 * 0.25 = 0.125.
        float maxSpd = 2 + MathFlash.random() * 8;
        float scale = 0.5f + (2 - maxSpd);
        // The pull is set once along angle with strength maxSpd * 0.08, for example 0.4 for maxSpd
        // 5, so it keeps acting for the particle's whole life.
        fx.physicComponent.gravX = MyMath.myCos(angle) * (maxSpd * 0.08f);
        fx.physicComponent.gravY = MyMath.mySin(angle) * (maxSpd * 0.08f);
        fx.renderComponent.animView.setScale(scale * 0.25f);
        LogicRotate.addToActor(fx);
        
        fx.px += MathFlash.random() * 10 - 5;
        fx.py += MathFlash.random() * 10 - 5;
        
        if (MathFlash.random() < 0.5f) EffectFadeOut.addToActor(fx, MathFlash.floorInt(15 + maxSpd * 15), 0xFFFFFF);
        
        LogicAlphaOnOff logicOnOff = fx.addComponent(new LogicAlphaOnOff(fx.renderComponent.animView.anim)) as LogicAlphaOnOff;
        logicOnOff.isOn = true;
        logicOnOff.easeSpeed = 0.1f;
        // Alpha is forced to 0 after isOn is set, so the fade-in starts from fully transparent at
        // easeSpeed 0.1.
        logicOnOff.visual.alpha = 0;
        
        
        // Nothing here removes the particle on a timer; removal depends on the physics pull
        // carrying it off camera.
        LogicDestroyOutsideOfCamBounds.addToActor(fx);
    }
}
