/*
 * Builds an animated water surface from pooled FxWaterSlice actors placed distBetweenSlice apart,
 * covering the camera view plus 100 on each side, clipped to bounds. The phase comes from
 * waveRotate.rotY, which an EffectRotate advances on a separate rotateActor. On each update,
 * checkSlices places the slices and pushes each slice's physics vy toward a sine target, then
 * checkWaterCol attacks enemies at every slice position. bump adds a decaying offset, and the
 * fakeWave methods attach pairs of LogicFxWaterWave components. Slices that fall out of range are
 * hidden and kept for reuse; destroy removes rotateActor and every slice.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;

public class FxSubstepWater : Actor {

    public EffectRotate waveRotate;
    public EffectRotate waterRotate;
    public Rectangle bounds;

    private Actor rotateActor;
    public VectorFlash<FxWaterSlice> waterSlices = new VectorFlash<FxWaterSlice>();
    public int distBetweenSlice = 14;
    public int revolutionWidth = 5;
    public int revolutionHeight = 30;

    DisplayObjectContainer waterContainer;
    bool sendBackOfContainer;

    public ModelFlashAnimation waterSliceId = ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_ANIM;
    public bool respectGameSpeed = true;

    float bumpOffset;

    public FxSubstepWater(DisplayObjectContainer container = null, bool i_SendBackOfContainer = true,float waveHeight = 100, float waterHeight = 50) {
        // The same flag is also set on rotateActor and on every slice that getWaterSlice creates.
        doNotDestroyFlag = true;

        waterContainer = container;
        // With no container given, slices are drawn in the foreground effects container.
        if(waterContainer == null) {
            waterContainer = CameraFlashContainers.instance.foreFxVisual;
        }

        sendBackOfContainer = i_SendBackOfContainer;
        // rotateActor only carries waveRotate. Its rotY is the shared phase read by checkSlices,
        // getYOfWaterSlice and getHeightAt.
        rotateActor = new Actor();
        rotateActor.doNotDestroyFlag = true;
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(rotateActor);

        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        // py is the rest level of the water; every slice target is measured from it.
        py = 8500;

        waveRotate = EffectRotate.addToActorAdvanced(rotateActor, 0, waveHeight, 0, 1.5f);
        waterRotate = EffectRotate.addToActorAdvanced(this, 0, waterHeight, 0, 0.5f);
    }

    public override void update() {
        // Slices are placed before the collision pass, so the attacks use this frame's positions.
        checkSlices();
        checkWaterCol();
        base.update();
    }

    public void bump() {
        // checkSlices lowers the target by half the offset (12.5) and advances the phase by 12.5,
        // then reduces the offset by 10% on each call.
        bumpOffset = 25;
    }

    /// <summary>
    /// Linear scan over the pooled slices. A slice covers half the spacing on each side, so with
    /// spacing 14 a slice at 140 answers for 133 to 147. Returns float.MinValue when no slice
    /// matches.
    /// </summary>
    public float getYat(float px) {

        for (int i = 0; i < waterSlices.length; i++) {
            FxWaterSlice s = waterSlices[i];
            if(px >= s.px - distBetweenSlice * 0.5f && px <= s.px + distBetweenSlice * 0.5f) {
                return s.py;
            }
        }

        return float.MinValue;
    }

    public void fakeWaveBossVolcan(float x, float vx) {
        // Moves the start point against the velocity by 20 steps, so vx 2 shifts x by -40. Both
        // waves then start at that point at half speed, going in opposite directions.
        x += vx * -20;
        LogicFxWaterWave wL = createWaveLogic();
        LogicFxWaterWave wR = createWaveLogic();
        wL.xMiddleWave = x ;
        wR.xMiddleWave = x ;
        wL.speed *= 0.5f;
        wR.speed *= -0.5f;
        wL.waveHeight = 1f;
        wR.waveHeight = 1f;
        wL.offHeight = 1;
        wR.offHeight = 1;

        wR.waveWidth = 50;
        wL.waveWidth = 50;

        wL.waveEase = 0.95f;
        wR.waveEase = 0.95f;
    }

    public void fakeWaveBigBoat(float x, float speed = 1) {
        LogicFxWaterWave wL = createWaveLogic();
        LogicFxWaterWave wR = createWaveLogic();
        // Both waves are offset by half of wL's width, one on each side of x.
        wL.xMiddleWave = x + wL.waveWidth * 0.5f;
        wR.xMiddleWave = x - wL.waveWidth * 0.5f;
        wL.waveHeight = 5.5f;
        wR.waveHeight = 5.5f;
        wL.waveEase = 0.95f;
        wR.waveEase = 0.95f;

        wL.offHeight = 10;
        wR.offHeight = 10;

        // wR gets the negated speed factor, so the two waves move apart.
        wR.speed *= speed * -1;
        wL.speed *= speed;
    }

    public void fakeWaveBig(float x, float speed = 1) {
        LogicFxWaterWave wL = createWaveLogic();
        LogicFxWaterWave wR = createWaveLogic();
        wL.xMiddleWave = x + wL.waveWidth * 0.5f;
        wR.xMiddleWave = x - wL.waveWidth * 0.5f;
        wL.waveHeight = 2.5f;
        wR.waveHeight = 2.5f;

        wR.speed *= speed * -1;
        wL.speed *= speed;
    }



    public void fakeWaveMedium(float x, float speed = 1) {
        LogicFxWaterWave wL = createWaveLogic();
        LogicFxWaterWave wR = createWaveLogic();
        wL.xMiddleWave = x + wL.waveWidth * 0.5f;
        wR.xMiddleWave = x - wL.waveWidth * 0.5f;
        wL.waveHeight = 1.5f;
        wR.waveHeight = 1.5f;
        wL.waveEase = 0.99f;
        wR.waveEase = 0.99f;
        wR.speed *= speed * -1f;
        wL.speed *= speed;
    }

    public void fakeWaveSmall(float x, float speed = 0.5f) {
        LogicFxWaterWave wL = createWaveLogic();
        LogicFxWaterWave wR = createWaveLogic();
        wL.xMiddleWave = x;
        wR.xMiddleWave = x;

        wR.speed *= speed * -1f;
        wL.speed *= speed;

        // This preset uses a height of -1, unlike the other presets.
        wL.waveHeight = -1f;
        wR.waveHeight = -1f;
        wL.offHeight = 1;
        wR.offHeight = 1;

        wR.waveWidth = 50;
        wL.waveWidth = 50;

        wL.waveEase = 0.95f;
        wR.waveEase = 0.95f;
    }

    /// <summary>
    /// Speeds are left as they were created; only the start point, offset, width and ease are set.
    /// </summary>
    public void fakeWaveTiny(float x) {
        LogicFxWaterWave wL = createWaveLogic();
        LogicFxWaterWave wR = createWaveLogic();
        wL.xMiddleWave = x;
        wR.xMiddleWave = x;

        wL.offHeight = -3;
        wR.offHeight = -3;

        wR.waveWidth = 10;
        wL.waveWidth = 10;

        wL.waveEase = 0f;
        wR.waveEase = 0f;
    }

    private LogicFxWaterWave createWaveLogic() {
        // Attached as a component of this actor, so each wave runs during this actor's update.
        LogicFxWaterWave l = addComponent(new LogicFxWaterWave(this)) as LogicFxWaterWave;
        return l;
    }

    public void sendBehindMap() {
        for (int i = 0; i < waterSlices.length; i++) {
            FxWaterSlice s = waterSlices[i];
            s.renderComponent.animView.sendToBack();
        }
    }

    void checkWaterCol() {
        
        for (int i = 0; i < waterSlices.length; i++) {
            FxWaterSlice s = waterSlices[i];
            // Each slice attacks Hero.allCollisionEnemy in a circle of radius 6.5 at the slice's
            // current position.
            CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, s.px, s.py, 6.5f, 0, 500);
        }
    }

    public virtual void checkSlices() {
        // The span runs from 100 left of the camera view to 100 right of it, then is clipped by
        // getXMin and getXMax.
        float wstartingX = CameraFlash.mainCamera.boundsFOV.x - 100;
        float wEndingX = CameraFlash.mainCamera.boundsFOV.right + 100;

        wstartingX = MathFlash.max(wstartingX, getXMin());
        wEndingX = MathFlash.min(wEndingX, getXMax());

        int i = 0;

        // Snapping to a multiple of the spacing keeps each slice at a fixed world x while the
        // camera scrolls. For example, a start of 250 with spacing 14 gives floor(17.86) = 17, so
        // the first slice is at 238.
        float startFromPx = MathFlash.floor(wstartingX / distBetweenSlice) * distBetweenSlice;

        float px = startFromPx;
        FxWaterSlice slice;
        float rot = waveRotate.rotY;

        float wRotY = 0;
        float wSlipSpeed = 0;
        float maxAccel = 1f;
        float acceleration = 10f;
        float dist = 0;

        // Adds the phase of the first slice's index: 238 / 14 = 17 steps, times 5, gives 85
        // degrees. Only values of 360 or more are wrapped.
        rot += startFromPx / distBetweenSlice * revolutionWidth;
        while (rot >= 360)
            rot -= 360;

        while (px <= wEndingX) {
            slice = getWaterSlice(i);
            slice.show(true);
            slice.px = px;

            rot += revolutionWidth;
            if (rot >= 360)
                rot -= 360;

            // The target is the rest level plus a sine of amplitude revolutionHeight, lowered by
            // half the bump offset.
            wRotY = py + MyMath.mySin(rot) * revolutionHeight - bumpOffset * 0.5f;
            dist = wRotY - slice.py;
            // A damped spring: the distance, clamped to ±1, is added to vy; vy is clamped to ±10
            // and then scaled by 0.9.
            wSlipSpeed = Utils.minMax(dist, -maxAccel, maxAccel);
            // Set on every pass, so it overrides the respectGameSpeed value given to the slice
            // when it was created.
            slice.physicComponent.respectGameSpeed = false;
            slice.physicComponent.vy += wSlipSpeed;
            slice.physicComponent.vy = Utils.minMax(slice.physicComponent.vy, -acceleration, acceleration);
            slice.physicComponent.vy *= 0.9f;

            slice.showIfInsideOfCam();
            // Once the slice is within 1 of its target, it snaps exactly onto it.
            if (MathFlash.abs(dist) < maxAccel) {
                slice.py = wRotY;
            }
            if(VersionInfo.DEBUG_InvisibleSliceOWater) slice.renderComponent.animView.anim.alpha = 0.1f;
            
            slice.refresh();
            px += distBetweenSlice;
            i++;
        }
        // Decays the bump by 10% per call: 25, then 22.5, then 20.25.
        bumpOffset += (0 - bumpOffset) * 0.1f;
        waveRotate.rotY += bumpOffset * 0.5f;
        hideUnusedWaterSlices(i);
    }

    /// <summary>
    /// Recomputes the target y of pool index i without touching any slice. It uses i + 1 because
    /// checkSlices advances the phase before computing each slice. Unlike checkSlices, it has no
    /// bump term.
    /// </summary>
    public float getYOfWaterSlice(int i) {
        float wRotX = waveRotate.rotY;
        float wstartingX = CameraFlash.mainCamera.boundsFOV.x - 100;
        wstartingX = MathFlash.max(wstartingX, getXMin());
        float startFromPx = MathFlash.floor(wstartingX / distBetweenSlice) * distBetweenSlice;
        wRotX += startFromPx / distBetweenSlice * revolutionWidth;
        while (wRotX >= 360)
            wRotX -= 360;

        wRotX += revolutionWidth * (i+1);
        while (wRotX >= 360)
            wRotX -= 360;
        return py + MyMath.mySin(wRotX) * revolutionHeight;
    }

    /// <summary>
    /// Slices past the used count are hidden, not removed, so the pool only ever grows.
    /// </summary>
    void hideUnusedWaterSlices(int fromIndex) {
        for (int i = fromIndex; i < waterSlices.length; i++) {
            FxWaterSlice s = waterSlices[i];
            s.show(false);
        }
    }

    FxWaterSlice getWaterSlice(int i) {
        // checkSlices asks for indices in order, so a missing index always equals the current
        // length, and the pool grows by one slice.
        if(i >= waterSlices.Length) {
            FxWaterSlice s = new FxWaterSlice(waterSliceId, waterContainer, sendBackOfContainer);
            s.doNotDestroyFlag = true;
            s.py = py;
            s.physicComponent.respectGameSpeed = respectGameSpeed;
            waterSlices.push(s);
            return s;

        }
        return waterSlices[i];
    }

    /// <summary>
    /// Unlike getWaterSlice, this never creates a slice; it returns null for any index outside the
    /// pool.
    /// </summary>
    private FxWaterSlice getWaterSliceDirect(int i) {
        if (i < 0) return null;
        if (i >= waterSlices.length) return null;
        return waterSlices[i];
    }


    /// <summary>
    /// Swaps the clip on existing slices and stores the id for slices created later.
    /// </summary>
    public void setAnimdId(ModelFlashAnimation animId) {
        for (int i = 0; i < waterSlices.length; i++) {
            FxWaterSlice s = waterSlices[i];
            s.renderComponent.setAnim(animId);
        }

        waterSliceId = animId;
    }

    public override void destroy() {
        base.destroy();
        rotateActor.destroy();

        // shift removes each slice from the vector before it is destroyed, leaving the pool empty.
        while (waterSlices.Length > 0) {
            FxWaterSlice s = waterSlices.shift();
            s.destroy();
        }
    }

    /// <summary>
    /// Uses the floored slice index times revolutionWidth from the raw phase, with no wrapping and
    /// no bump term.
    /// </summary>
    public float getHeightAt(float px) {
        int i = MathFlash.floorInt(px / distBetweenSlice);
        float rot = waveRotate.rotY + i * revolutionWidth;
        return py + MyMath.mySin(rot) * revolutionHeight;
    }

    /// <summary>
    /// True when px lies within the camera view's left and right edges, inclusive.
    /// </summary>
    bool isPxInFOV(float px) {
        if (px < CameraFlash.mainCamera.boundsFOV.left) {
            return false;
        }
        if (px > CameraFlash.mainCamera.boundsFOV.right) {
            return false;
        }
        return true;
    }

    public float getXMax() {
        // Without bounds, these huge limits leave the camera span unclipped.
        if (bounds == null)
            return 999999999;

        return bounds.right;
    }

    public float getXMin() {
        if(bounds == null)
            return -999999999;

        return bounds.x;
    }
    
}
