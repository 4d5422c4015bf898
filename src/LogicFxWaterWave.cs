/*
 * Sends one wave across the water effect. The wave center starts at the camera's starting x and
 * moves by speed on every update. Each water slice within waveWidth of the center has its vy and
 * py pushed by a sine profile. The velocity push ramps with a SimpleTimer of waitMax 1, and
 * waveHeight is multiplied by waveEase on every update. The component removes itself once the
 * center is more than 100 beyond either side of the camera view.
 */
using UnityEngine;

public class LogicFxWaterWave : ActorComponent
{
    public float xMiddleWave;

    public SimpleTimer timer;

    private FxSubstepWater fxWater;

    public float speed = 10f;

    public float waveWidth = 150f;

    public float waveHeight = 3f;

    public float waveEase = 1f;

    public float offHeight = 3f;

    public LogicFxWaterWave(FxSubstepWater fx)
    {
        fxWater = fx;
        xMiddleWave = CameraFlash.mainCamera.startingPos.x;
    }

    public override void destroy()
    {
        base.destroy();
        // The timer was added to the actor in start, so it is removed together with this
        // component.
        timer.destroyAndRemoveFromActor();
    }

    public override void start()
    {
        base.start();
        timer = actor.addComponent(new SimpleTimer()) as SimpleTimer;
        timer.waitMax = 1f;
        timer.reset();
    }

    public override void update()
    {
        base.update();
        move();
        adjustFxWater();
        // With waveEase at 1 the height stays at 3; a value below 1 shrinks it on every update.
        waveHeight *= waveEase;
        checkIfNeedToDestroy();
    }

    private void adjustFxWater()
    {
        for (int i = 0; i < fxWater.waterSlices.length; i++)
        {
            FxWaterSlice fxWaterSlice = fxWater.waterSlices[i];
            // The velocity push is scaled by the timer's completion so it grows in, while the
            // offHeight position shift applies in full from the first update.
            fxWaterSlice.physicComponent.vy -= getWaterSliceToAdjust(fxWaterSlice) * timer.getPrctCompleted();
            fxWaterSlice.py -= getWaterSliceToAdjustPos(fxWaterSlice);
        }
    }

    private float getWaterSliceToAdjust(FxWaterSlice fxWaterSlice)
    {
        // Slices farther than waveWidth are untouched. Within range, dx/waveWidth runs from -1 to
        // 1, giving an angle from 0 to 180; for example, dx 75 with width 150 gives ratio 0.5 and
        // angle 135.
        float dx = fxWaterSlice.px - xMiddleWave;
        if (MathFlash.abs(dx) > waveWidth)
        {
            return 0f;
        }
        float ratio = dx / waveWidth;
        float angle = ratio * 90f + 90f;
        return MyMath.mySin(angle) * waveHeight;
    }

    private float getWaterSliceToAdjustPos(FxWaterSlice fxWaterSlice)
    {
        float dx = fxWaterSlice.px - xMiddleWave;
        if (MathFlash.abs(dx) > waveWidth)
        {
            return 0f;
        }
        float ratio = dx / waveWidth;
        float angle = ratio * 90f + 90f;
        return MyMath.mySin(angle) * offHeight;
    }

    private void move()
    {
        xMiddleWave += speed;
    }

    private void checkIfNeedToDestroy()
    {
        if (shouldDestroy())
        {
            destroyAndRemoveFromActor();
        }
    }

    private bool shouldDestroy()
    {
        if (xMiddleWave + 100f < CameraFlash.mainCamera.boundsFOV.left)
        {
            return true;
        }
        if (xMiddleWave - 100f > CameraFlash.mainCamera.boundsFOV.right)
        {
            return true;
        }
        return false;
    }
}
