/*
 * Animated water surface built from evenly spaced FxWaterSlice actors that this class positions
 * and updates by hand. Each update, checkSlices lays the slices across bounds every
 * distBetweenSlice. It sets each slice's target height from a sine of the phase in waveRotate,
 * which turns on a separate actor, plus the decaying bump and the slice's own wave offset, and
 * eases the slice toward that target. Other code disturbs the surface through bump, the fakeWave
 * methods (which add paired LogicFxWaterMapWave components) and fakeWaveBoatIndustry. It reads the
 * surface back through getHeightAt, getYat, getSliceAt and getYOfWaterSlice. Slices are only
 * created in start.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;

public class FxWaterMap : Actor
{
    /// <summary>
    /// Its rotY is the phase of the surface sine, which checkSlices and all height queries read.
    /// </summary>
    public EffectRotate waveRotate;
    public EffectRotate waterRotate;
    /// <summary>
    /// Separate actor that carries waveRotate. It is registered with the fx manager on its own and
    /// destroyed together with this map.
    /// </summary>
    Actor rotateActor;
    DisplayObjectContainer waterContainer;
    bool sendBackOfContainer;
    /// <summary>
    /// Extra lift set by bump and bumpSmall. checkSlices raises slice targets by half of it and
    /// then decays it by 10 percent per update.
    /// </summary>
    float bumpOffset;

    public VectorFlash<FxWaterSlice> waterSlices = new VectorFlash<FxWaterSlice>();
    public int distBetweenSlice = 16;
    public int revolutionWidth = 5;
    public int revolutionHeight = 30;
    public ModelFlashAnimation waterSliceId = ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_ANIM;
    /// <summary>
    /// Spans x from -1000 to 1000, which gives 125 slices at spacing 16.
    /// </summary>
    public Assets.Plugins.jalvelixEngine.utils.Rectangle bounds = new Assets.Plugins.jalvelixEngine.utils.Rectangle(-1000f, 0f, 2000f, 0f);
    public FxWaterMap(DisplayObjectContainer container = null, bool i_SendBackOfContainer = true, float waveHeight = 100f, float waterHeight = 50f ) : base()
    {
        waterContainer = container;
        if (waterContainer == null)
        {
            waterContainer = CameraFlashContainers.instance.foreFxVisual;
        }
        sendBackOfContainer = i_SendBackOfContainer;
        rotateActor = new Actor();
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(rotateActor);
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        // Baseline y of the surface; slice heights swing by revolutionHeight around it.
        py = 8500f;
        waveRotate = EffectRotate.addToActorAdvanced(rotateActor, 0, waveHeight, 0, 1.5f);
        waterRotate = EffectRotate.addToActorAdvanced(this, 0, waterHeight, 0, 0.5f);
    }
    public override void start()
    {
        base.start();
        recreateAllSlicePosition();
    }
    public override void update()
    {
        // Slices are positioned before the map's own components update.
        checkSlices();
        base.update();
    }
    void recreateAllSlicePosition()
    {
        destroyAllSlices();
        float xStart = bounds.left;
        // The step comes before each slice is created, so the count is the number of spacings in
        // the width: 2000 / 16 = 125. Slices are disabled because checkSlices updates and
        // refreshes them itself, and only near the camera.
        while (xStart < bounds.right)
        {
            xStart += distBetweenSlice;
            FxWaterSlice slice = new FxWaterSlice(waterSliceId, waterContainer, sendBackOfContainer);
            slice.enabled = false;
            waterSlices.push(slice);
        }
    }
    public void bump()
    {
        bumpOffset = 25f;
    }
    public float getYat(float px)
    {
        // Linear search with a window of half the spacing on each side of a slice, where a point
        // on a shared edge matches the earlier slice. Returns float.MinValue when no slice covers
        // px, for example before start.
        for (int i = 0; i < waterSlices.length; i++)
        {
            FxWaterSlice slice = waterSlices[i];
            if (px >= slice.px - distBetweenSlice * 0.5f && px <= slice.px + distBetweenSlice * 0.5f)
            {
                return slice.py;
            }
        }
        return float.MinValue;
    }
    public void fakeWaveBigBoat(float x, float speed = 1f)
    {
        LogicFxWaterMapWave logicLeft = createWaveLogic();
        LogicFxWaterMapWave logicRight = createWaveLogic();
        // The left wave starts half a wave width right of x and the right wave half a width left,
        // and opposite speeds move them apart. waveHeight is 3.5 here, against 2.5, 1.5 and 1 in
        // the big, medium and lava-plant versions.
        logicLeft.xMiddleWave = x + logicLeft.waveWidth * 0.5f;
        logicRight.xMiddleWave = x - logicLeft.waveWidth * 0.5f;
        logicLeft.waveHeight = 3.5f;
        logicRight.waveHeight = 3.5f;
        
        logicLeft.waveEase = 0.95f;
        logicRight.waveEase = 0.95f;
        logicLeft.offHeight = 10f;
        logicRight.offHeight = 10f;
        logicRight.speed *= speed * -1f;
        logicLeft.speed *= speed;
    }
    public void bumpSmall(float prct)
    {
        // prct scales the base of 15: 1 gives 15 and 0.5 gives 7.5, against 25 for bump.
        bumpOffset = 15.0f * prct;
    }
    public void fakeWaveBig(float x, float speed = 1f)
    {
        LogicFxWaterMapWave logicLeft = createWaveLogic();
        LogicFxWaterMapWave logicRight = createWaveLogic();
        logicLeft.xMiddleWave = x + logicLeft.waveWidth * 0.5f;
        logicRight.xMiddleWave = x - logicLeft.waveWidth * 0.5f;
        logicLeft.waveHeight = 2.5f;
        logicRight.waveHeight = 2.5f;
        logicRight.speed *= speed * -1f;
        logicLeft.speed *= speed;
    }

    public void fakeWaveMedium(float x, float speed = 1f)
    {
        LogicFxWaterMapWave logicLeft = createWaveLogic();
        LogicFxWaterMapWave logicRight = createWaveLogic();
        logicLeft.xMiddleWave = x + logicLeft.waveWidth * 0.5f;
        logicRight.xMiddleWave = x - logicLeft.waveWidth * 0.5f;
        logicLeft.waveHeight = 1.5f;
        logicRight.waveHeight = 1.5f;
        logicLeft.waveEase = 0.99f;
        logicRight.waveEase = 0.99f;
        logicRight.speed *= speed * -1f;
        logicLeft.speed *= speed;
    }

    internal void fakeWaveBoatIndustry(float px)
    {
        FxWaterSlice slice = getSliceAt(px);

        if (slice == null)
        {
            return;
        }
        // A slice already below -5 is left alone; otherwise it gets a kick of -5. So vy -3 becomes
        // -8, vy -6 stays, and repeated calls never push it past -10.
        if (slice.posOnWaveMapVy < -5f)
        {
            return;
        }
        slice.posOnWaveMapVy -= 5f;
    }

    public void fakeWaveSmall(float x, float speed = 0.5f)
    {
        LogicFxWaterMapWave logicLeft = createWaveLogic();
        LogicFxWaterMapWave logicRight = createWaveLogic();
        logicLeft.xMiddleWave = x ;
        logicRight.xMiddleWave = x ;
        logicRight.speed *= speed * -1f;
        logicLeft.speed *= speed;
        // Small and SmallUp differ only in the sign of waveHeight, -1 here and 1 there. Both start
        // at x itself with a width of 50.
        logicLeft.waveHeight = -1f;
        logicRight.waveHeight = -1f;
        logicLeft.offHeight = 1f;
        logicRight.offHeight = 1f;
        logicRight.waveWidth = 50f;
        logicLeft.waveWidth = 50f;
        logicLeft.waveEase = 0.95f;
        logicRight.waveEase = 0.95f;
    }
    public void fakeWaveSmallUp(float x, float speed = 0.5f)
    {
        LogicFxWaterMapWave logicLeft = createWaveLogic();
        LogicFxWaterMapWave logicRight = createWaveLogic();
        logicLeft.xMiddleWave = x;
        logicRight.xMiddleWave = x;
        logicRight.speed *= speed * -1f;
        logicLeft.speed *= speed;
        logicLeft.waveHeight = 1f;
        logicRight.waveHeight = 1f;
        logicLeft.offHeight = 1f;
        logicRight.offHeight = 1f;
        logicRight.waveWidth = 50f;
        logicLeft.waveWidth = 50f;
        logicLeft.waveEase = 0.95f;
        logicRight.waveEase = 0.95f;
    }
    public void fakeWaveLavaPlant(float x)
    {
        LogicFxWaterMapWave logicLeft = createWaveLogic();
        LogicFxWaterMapWave logicRight = createWaveLogic();
        logicLeft.xMiddleWave = x + logicLeft.waveWidth * 0.5f;
        logicRight.xMiddleWave = x - logicLeft.waveWidth * 0.5f;
        logicLeft.waveHeight = 1.0f;
        logicRight.waveHeight = 1.0f;
        logicLeft.waveEase = 0.99f;
        logicRight.waveEase = 0.99f;
        logicRight.speed *= -1f ;
        logicLeft.speed *= 1f ;
    }
    public void fakeWaveTiny(float x)
    {
        LogicFxWaterMapWave logicLeft = createWaveLogic();
        LogicFxWaterMapWave logicRight = createWaveLogic();
        logicLeft.xMiddleWave = x;
        logicRight.xMiddleWave = x;
        // Tiny keeps the default speed and height and only sets a width of 10, offHeight -3 and
        // ease 0.
        logicLeft.offHeight = -3f;
        logicRight.offHeight = -3f;
        logicRight.waveWidth = 10f;
        logicLeft.waveWidth = 10f;
        logicLeft.waveEase = 0f;
        logicRight.waveEase = 0f;
    }

    LogicFxWaterMapWave createWaveLogic()
    {
        // Each wave is a new component on this map, and nothing here removes it.
        LogicFxWaterMapWave logic = addComponent(new LogicFxWaterMapWave(this)) as LogicFxWaterMapWave;
        return logic;
    }
    public void sendBehindMap()
    {
        for (int i = 0; i < waterSlices.length; i++)
        {
            FxWaterSlice slice = waterSlices[i];
            // Slices are sent to the back in index order, so the last slice ends up furthest back.
            slice.renderComponent.animView.sendToBack();
        }
    }
    public virtual void checkSlices()
    {
        float min = bounds.x;
        float max = bounds.right;
        int i = 0;
        float px = min;
        float background_px = px;
        FxWaterSlice slice;
        float rotX = waveRotate.rotY;
        float ypos = 0f;
        // The starting phase is rotY plus 5 for each spacing between x 0 and bounds.x. The loop
        // below wraps only values of 360 and above.
        rotX += (float)(px / (float)distBetweenSlice) * revolutionWidth;
        for (; rotX >= 360f;)
        {
            rotX -= 360f;
        }
        while ((double)px <= max)
        {
            // A missing slice uses up its x column without advancing i, so the next slice takes
            // the following x.
            slice = getWaterSlice(i);
            if (slice == null)
            {
                px += distBetweenSlice;
                continue;
            }
            slice.px = px;
            slice.showIfInsideOfCam();
            
            if (slice.isInsideOfCamBoundMore())
            {
                slice.update();
            }
            // The phase advances before sampling, so slice i uses the starting phase plus (i+1)
            // times 5. getYOfWaterSlice follows the same rule.
            rotX += revolutionWidth;
            if (rotX >= 360f)
            {
                rotX -= 360f;
            }
            ypos = py + MyMath.mySin(rotX) * revolutionHeight;
            ypos -= bumpOffset * 0.5f;
            ypos += slice.posOnWaveMap;
            // Closes 90 percent of the gap per update: a slice 10 away from its target ends 1
            // away.
            slice.py += (ypos - slice.py) * 0.9f;
            if (slice.isInsideOfCamBoundMore())
            {
                slice.refresh();
            }
            px += distBetweenSlice;
            i++;
        }
        // The bump decays only after the slices have used it, so bump() gives 25 this update and
        // 22.5 the next. Half of it also pushes the phase forward while it lasts.
        bumpOffset += (0 - bumpOffset) * 0.1f;
        waveRotate.rotY += bumpOffset * 0.5f;
    }
    public float getYOfWaterSlice(int i)
    {
        // Repeats the phase that checkSlices gives slice i, but without the bump or posOnWaveMap,
        // so it returns the plain sine height.
        float rotX = waveRotate.rotY;
        // Calculate Slice
        float min = getXMin();
        min = MathFlash.max(min, getXMin());
        float value = min;
      
        // rel left bound
        rotX += (float)(value / (float)distBetweenSlice) * revolutionWidth;

        for (; rotX >= 360f;)
        {
            rotX -= 360f;
        }
        rotX += revolutionWidth * (i + 1);
        for (; rotX >= 360f;)
        {
            rotX -= 360f;
        }
        return py + MyMath.mySin(rotX) * revolutionHeight;

    }

    FxWaterSlice getWaterSlice(int i)
    {
        return getWaterSliceDirect(i);
    }

    FxWaterSlice getWaterSliceDirect(int i)
    {
        if (i < 0)
        {
            return null;
        }
        if (i >= waterSlices.length)
        {
            return null;
        }
        return waterSlices[i];
    }

    public void setAnimdId(ModelFlashAnimation animId)
    {
        for (int i = 0; i < waterSlices.length; i++)
        {
            FxWaterSlice slice = waterSlices[i];
            slice.switchAnim(animId);
        }
        // Stored so that slices recreated later by start use the new animation.
        waterSliceId = animId;
    }

    public override void destroy()
    {
        base.destroy();
        // rotateActor was added to the fx manager separately, so it is destroyed here too.
        rotateActor.destroy();
        destroyAllSlices();
    }
    void destroyAllSlices()
    {
        while (waterSlices.Length > 0)
        {
            FxWaterSlice f = waterSlices.pop();
            f.destroy();
        }
    }

    public float getHeightAt(float px)
    {
        // Column index is floor(px/16): px 40 gives column 2 and a phase of rotY + 10. The result
        // is the plain sine, with no bump or slice offsets.
        int xPos = MathFlash.floorInt(px / distBetweenSlice);
        float cycle = waveRotate.rotY + xPos * revolutionWidth;
        float py2 = py + MyMath.mySin(cycle) * revolutionHeight;
        return py2;
    }
    bool isPxInFOV(float px)
    {
        if (px < CameraFlash.mainCamera.boundsFOV.left)
        {
            return false;
        }
        if (px > CameraFlash.mainCamera.boundsFOV.right)
        {
            return false;
        }
        return true;
    }

    public FxWaterSlice getSliceAt(float px)
    {
        for (int i = 0; i < waterSlices.length; i++)
        {
            FxWaterSlice slice = waterSlices[i];
            if (px >= slice.px - distBetweenSlice * 0.5f && px <= slice.px + distBetweenSlice * 0.5f)
            {
                return slice;
            }
        }
        return null;
    }
 
    public float getXMax()
    {
        if (bounds == null)
        {
            // Wide fallback extents when bounds is null.
            return 1000000000f;
        }
        return bounds.right;
    }
    public float getXMin()
    {
        if (bounds == null)
        {
            return -1000000000f;
        }
        return bounds.x;
    }

    internal void crashPlayer()
    {
        // Keeps at most one LogicWaterCrash on the map.
        if (getComponent<LogicWaterCrash>() != null)
        {
            return;
        }
        addComponent(new LogicWaterCrash());
    }
}
