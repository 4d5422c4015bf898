/*
 * Spawns one volcano raindrop each time the timer completes (waitMax 2) and then sways the drop
 * angle. Each spawn adds 1 to rot and sets the angle to 45 plus 15 times MyMath.mySin(rot). The
 * public hasMinimum, min and animation fields are copied onto every new drop.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapVolcan_Entry_Rain : ActorComponent
{
    private FxWaterMap fxWater;
    private float rot;
    private SimpleTimer simpleTimer = new SimpleTimer();
    private float angle = 45;
    public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.FX_VOLCANO_RAINDROP_ANIM;
    public ModelFlashAnimation modelAnimSplash = ModelFlashAnimationEnum.FX_VOLCANO_RAINDROP_SPLASH_ANIM;
    public bool hasMinimum;
    public float min;

    public LogicMapVolcan_Entry_Rain(FxWaterMap pFxWater)
    {
        fxWater = pFxWater;
        simpleTimer.waitMax = 2;
    }


    override public void update()
    {
        base.update();
        simpleTimer.update();
        if (simpleTimer.isCompleted() == false) { return; }
        // The timer is reset only after completing, so at most one drop is created per update.
        simpleTimer.reset();

        createRainDrop();
        rot += 1;
        angle = 45 + (MyMath.mySin(rot) * 15);
    }

    private void createRainDrop()
    {
        // Each drop uses the angle computed at the end of the previous spawn; the first uses the
        // initial 45.
        FxVolcanoRainDrop fxRainDrop = new FxVolcanoRainDrop(fxWater, angle, modelAnim);
        fxRainDrop.hasMinimum = hasMinimum;
        fxRainDrop.min = min;
        fxRainDrop.placeRandomPos();
        fxRainDrop.modelAnimSplash = modelAnimSplash;
    }

}
