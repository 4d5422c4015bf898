/*
 * Sprays effects from the point x,y on the map back layer. Whenever timer completes, createOne
 * spawns a spike animation with physics drifting in a random direction, a random scale, an
 * optional fade-out and a fade-in, which is removed once it leaves the camera bounds. Whenever
 * timer2 completes, createRipple spawns a one-shot dash effect scattered around the same point.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicThrowShitAllOverNewGame : ActorComponent
{
    public float x;
    public float y;
    public SimpleTimer timer = new SimpleTimer();
    public SimpleTimer timer2 = new SimpleTimer();
    public float spd = 1;

    public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_ANIM;

    public LogicThrowShitAllOverNewGame()
    {
        timer = new SimpleTimer();
        // With a wait of 1, a new effect is spawned almost every time the timer completes.
        timer.waitMax = 1;
        timer2 = new SimpleTimer();
        timer2.waitMax = 35;
    }

    public override void update()
    {
        base.update();
        timer.update();

        checkToCreateNew();
        checkToRipple();
    }

    private void checkToCreateNew()
    {
        if (!timer.isCompleted()) return;
        timer.reset();
        createOne();
    }

    private void checkToRipple()
    {
        if (!timer2.isCompleted()) return;
        timer2.reset();
        createRipple();
    }

    private void createRipple()
    {
        var fx =GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.mapBackVisual, ModelFlashAnimationEnum.HERO_DASH_ANIM, x, y);
        // Scatters the ripple up to 30 in each direction from x,y.
        fx.px += MathFlash.random() * 60 - 30;
        fx.py += MathFlash.random() * 60 - 30;
    }
    
    private void createOne()
    {
        GameEffect fx = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, modelAnim, x, y);
        fx.physicComponent = PhysicComponent.addToActor(fx);
        
        float angle = MathFlash.random()*360;
        // size runs from 1 up to 5 and sets both drift strength and scale. size 1 gives sclerr
        // 1.5, a scale of 0.375 and a drift of 0.04. size 3 gives sclerr -0.5, a scale of -0.125
        // and a drift of 0.12.
        float size = 1 + MathFlash.random() * 4;
        float sclerr = .5f + (2- size); 
        // The drift is a pull of strength size*0.04 along the random angle.
        fx.physicComponent.gravX = MyMath.myCos(angle)* (size * .04f);
        fx.physicComponent.gravY = MyMath.mySin(angle)* (size * .04f);
        fx.renderComponent.animView.setScale(sclerr * .25f);
        fx.px += MathFlash.random() * 10 - 5;
        fx.py += MathFlash.random() * 10 - 5;
        

        // Half the effects also fade out, over floor(15 + size*15) ticks: size 2 gives 45, and the
        // range is 30 to 89.
        if (MathFlash.random() < .5f)
        {
          EffectFadeOut.addToActor(fx, MathFlash.floorInt(15 + size * 15), 0xffffff);
        }

        LogicAlphaOnOff a = fx.addComponent(new LogicAlphaOnOff(fx.renderComponent.animView.anim)) as LogicAlphaOnOff;
        a.isOn = true;
        a.easeSpeed = .1f;
        // Starts at alpha 0 with isOn set, so LogicAlphaOnOff's easing of 0.1 decides how the
        // effect appears.
        a.visual.alpha = 0;

        // Nothing else removes effects that skip the fade-out, so this keeps them from piling up
        // off screen.
        LogicDestroyOutsideOfCamBounds.addToActor(fx);
    }
}
