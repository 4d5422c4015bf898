/*
 * Spawns a particle each time its one-step timer completes, just outside a random edge of the
 * camera view. Each particle eases toward a point 20 units above the camera's centre py, as read
 * at spawn. Stronger particles are faster and smaller, tinted and half transparent. A
 * fade-in-to-destroy component removes them.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapIndustry_Part5_ThrowShitCharging : ActorComponent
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
    public LogicMapIndustry_Part5_ThrowShitCharging(LogicMapIndustry_Part5 pLogicMap)
    {
        logicMap = pLogicMap;
        timer = new SimpleTimer();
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
        if (!timer.isCompleted()) return;
        timer.reset();
        createOne();
    }
    void createOne()
    {
        // The x, y given here are overwritten at once by setRandomPosOnEdge.
        GameEffect shit = GameEffect.createFx(CameraFlashContainers.instance.mapBackVisual, modelAnim, x, y);
        setRandomPosOnEdge(shit);
        LogicGotoEaseInOut lgoto = shit.addComponent(new LogicGotoEaseInOut()) as LogicGotoEaseInOut;
        lgoto.pos.x = CameraFlash.mainCamera.px;
        // The target is read only at spawn, so later camera moves don't change where a particle
        // heads.
        lgoto.pos.y = CameraFlash.mainCamera.py - 20;
        // An ease distance of 20 keeps the particle accelerating until it is close to its target.
        lgoto.distToEaseOut = 20;
        float dist = 1 + MathFlash.random() * 1;
        // dist runs from 1 to 2, giving scales from 0.75 down to 0.25, while speedUp scales thrust
        // and speedMax by dist. At dist 1.5 speedMax is 7.5, thrust 0.3 and scale 0.5.
        float scaleVariation = 0.5f + (2f - dist);
        lgoto.speedUp(dist);
        shit.renderComponent.animView.gotoAndStop(1);
        shit.renderComponent.animView.setScale(scaleVariation * 0.5f);
        shit.renderComponent.animView.anim.alpha = 0.5f;
        Utils.setColorUnity(shit.renderComponent.animView.anim, 0xD5C6FC);
            // Adds up to 5 units of jitter on each axis after edge placement.
            shit.px += MathFlash.random() * 10 - 5;
        shit.py += MathFlash.random() * 10 - 5;
        if (MathFlash.random() < 0.5f)
            EffectFadeOut.addToActor(shit, MathFlash.floorInt(15 + dist * 15), 0xffffff);
        LogicFadeInAlphaToDestroy lalpha = LogicFadeInAlphaToDestroy.addToActor(shit);
        // The fade-to-destroy component gets a wait of 30 and an alpha speed of 0.05.
        lalpha.wait = 30;
        lalpha.alphaFadeSpeed = 0.05f;
    }
    public void setRandomPosOnEdge(Actor fx)
    {
        int margin = 100;
            // Both coordinates first fall inside the view at least 100 from its borders. Then one
            // axis, chosen at random, is pushed 100 past a random edge, giving each of the four
            // edges a one in four chance. Picking left sets px to left minus 100 and keeps the
            // inside py.
            fx.px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MathFlash.random(), margin);
            fx.py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MathFlash.random(), margin);
            if (MathFlash.random() < 0.5)
            {
                if (MathFlash.random() < 0.5)
                    fx.px = CameraFlash.mainCamera.boundsFOV.left - margin;
                else
                    fx.px = CameraFlash.mainCamera.boundsFOV.right + margin;
            }
            else
            {
                if (MathFlash.random() < 0.5)
                    fx.py = CameraFlash.mainCamera.boundsFOV.top - margin;
                else
                    fx.py = CameraFlash.mainCamera.boundsFOV.bottom + margin;
            }
    }
    #endregion
}
