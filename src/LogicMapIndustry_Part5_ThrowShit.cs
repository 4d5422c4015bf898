/*
 * Emits spike particles from the crown while updated, one each time its one-step timer completes.
 * Each particle starts near a point offset by (x, y) from a fixed spot on the crown. It drifts
 * under gravity in a random direction, is scaled by its random strength, may flash, and is
 * destroyed after 200 ticks.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapIndustry_Part5_ThrowShit : ActorComponent
{
    #region VARIABLE
    public float x;
    public float y;
    public SimpleTimer timer = new SimpleTimer();
    public float spd = 1;
    public ModelFlashAnimation modelAnim = Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_ANIM;

    LogicMapIndustry_Part5 logicMap;
    #endregion
    #region INIT
    public LogicMapIndustry_Part5_ThrowShit(LogicMapIndustry_Part5 pLogicMap)
    {
        logicMap = pLogicMap;
        timer = new SimpleTimer();
        // waitMax 1 makes spawns follow as fast as the timer can complete; the timer is advanced
        // by hand in update, not by the actor.
        timer.waitMax = 1;
    }
    #endregion
    #region OVERRIDE
    override public void update()
    {
        base.update();
        timer.update();
        checkToCreateNew();
    }
    #endregion
    #region METHOD
    void checkToCreateNew()
    {
        if (!timer.isCompleted())                 return;
        timer.reset();
        createOne();
    }
    void createOne()
    {
        GameEffect shit = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, modelAnim, 0, 0);
        // Sent to the back of the map back layer so the particles sit behind its other clips.
        shit.renderComponent.animView.sendToBack();
        shit.physicComponent = PhysicComponent.addToActor(shit);
        shit.px = logicMap.animCrown.x + 8 + x;
        shit.py = logicMap.animCrown.y - 366 + y;
        float angle = MathFlash.random() * 360;
        float dist = 1 + MathFlash.random() * 4;
        // dist runs from 1 to 5, so scaleVariation is 2.5 minus dist, from 1.5 to -2.5. dist 1
        // gives scale 0.375, while dist 3 gives -0.125, a mirrored particle.
        float scaleVariation = 0.5f+( 2f - dist);
        // Gravity strength is dist times 0.04, from 0.04 to 0.2, so the stronger pulls also give
        // the smaller or mirrored particles.
        shit.physicComponent.gravX = MyMath.myCos(angle) * (dist * 0.04f);
        shit.physicComponent.gravY = MyMath.mySin(angle) * (dist * 0.04f);
        shit.renderComponent.animView.setScale(scaleVariation * 0.25f);
        shit.px += MathFlash.random() * 10 - 5;
        shit.py += MathFlash.random() * 10 - 5;
        if (MathFlash.random() < 0.5f)
            EffectFadeOut.addToActor(shit, MathFlash.floorInt(15 + dist * 15), 0xffffff);
        LogicAlphaOnOff lalpha = shit.addComponent(new LogicAlphaOnOff(shit.renderComponent.animView.anim)) as LogicAlphaOnOff;
        lalpha.isOn = true;
        lalpha.easeSpeed = 0.1f;
        // Alpha starts at 0 with the alpha component switched on at ease 0.1.
        lalpha.visual.alpha = 0;
        CallbackWaitEffect.addWaitCallFctToActor(shit, shit.destroy, 200);
    }

    #endregion
}
