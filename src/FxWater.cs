/*
 * A water surface that places pooled FxWaterSlice actors in a sine wave across the camera view,
 * using whole-number positions and phase. checkSlices stores each slice's wave height in posOnWave
 * and copies it into py only while the slice's canFollowWave is set. GetSlicesAt clears that flag
 * on nearby slices so other code can move them. The slices have no physics easing and cause no
 * collisions.
 */
using System.Collections.Generic;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;

public class FxWater : Actor {

    public EffectRotate waveRotate;
    public EffectRotate waterRotate;
    public Rectangle bounds;

    private Actor rotateActor;
    public VectorFlash<FxWaterSlice> waterSlices = new VectorFlash<FxWaterSlice>();
    private int distBetweenSlice = 16;
    public int revolutionWidth = 10;
    public int revolutionHeight = 30;

    DisplayObjectContainer waterContainer;
    bool sendBackOfContainer;

    public ModelFlashAnimation waterSliceId = ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_ANIM;

    float bumpOffset;

    /// <summary>
    /// The container is used as given; there is no fallback when it is null.
    /// </summary>
    public FxWater(DisplayObjectContainer container, bool i_SendBackOfContainer = true,float waveHeight = 100, float waterHeight = 50) {
        waterContainer = container;
        sendBackOfContainer = i_SendBackOfContainer;
        rotateActor = new Actor();
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(rotateActor);

        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        py = 8500;

        waveRotate = EffectRotate.addToActorAdvanced(rotateActor, 0, waveHeight, 0, 1.5f);
        waterRotate = EffectRotate.addToActorAdvanced(this, 0, waterHeight, 0, 0.5f);
    }

    public override void update() {
        // Here the base update runs before the slices are placed.
        base.update();
        checkSlices();
    }

    public float getYat(float px) {

        for (int i = 0; i < waterSlices.length; i++) {
            FxWaterSlice s = waterSlices[i];
            if(px >= s.px - distBetweenSlice * 0.5f && px <= s.px + distBetweenSlice * 0.5f) {
                return s.py;
            }
        }

        return float.MinValue;
    }

    /// <summary>
    /// Finds the slice under px and returns it with up to three neighbours on each side, skipping
    /// indices outside the pool. An index of 1 gives slices 0 to 4. Every returned slice stops
    /// following the wave, and the list is empty when no slice covers px.
    /// </summary>
    public List<FxWaterSlice> GetSlicesAt(float px){
        List<FxWaterSlice> l_SliceList = new List<FxWaterSlice>();
        int index = GetSliceIndexAt(px);

        if(index != -1){
            for(int i = index - 3; i <= index + 3; i++){
                if(i < 0 || i >= waterSlices.length) continue;
                waterSlices[i].canFollowWave = false;
                l_SliceList.Add(waterSlices[i]);
            }
        }

        return l_SliceList;
    }

    private int GetSliceIndexAt(float px)
    {
        for(int i = 0; i < waterSlices.length; i++){
            FxWaterSlice s = waterSlices[i];
            if(px >= s.px - distBetweenSlice * 0.5f && px <= s.px + distBetweenSlice * 0.5f) {
                return i;
            }
        }
        return -1;
    }

    public void sendBehindMap() {
        for (int i = 0; i < waterSlices.length; i++) {
            FxWaterSlice s = waterSlices[i];
            s.renderComponent.animView.sendToBack();
        }
    }

    public void bump() {
        bumpOffset = 25;
    }
    /// <summary>
    /// Scales the bump to the given fraction, so 0.5 sets an offset of 7.5.
    /// </summary>
    public void bumpSmall(float prct) {
        bumpOffset = 15 * prct;
    }

    public virtual void checkSlices() {
        // The bounds are cast to int, so wstartingX / distBetweenSlice is integer division. A
        // start of 250 gives 15, so the first slice is at 240.
        int wstartingX = (int)(CameraFlash.mainCamera.boundsFOV.x - 100);
        int wEndingX = (int)(CameraFlash.mainCamera.boundsFOV.right + 100);

        wstartingX = (int)MathFlash.max(wstartingX, getXMin());
        wEndingX = (int)MathFlash.min(wEndingX, getXMax());

        int i = 0;

        float startFromPx = MathFlash.floor(wstartingX / distBetweenSlice) * distBetweenSlice;
      
        int px = (int)startFromPx;
        FxWaterSlice slice;
        // The phase is truncated to whole degrees before the slice offsets are added.
        int rot = (int)waveRotate.rotY;
        rot += (int)(startFromPx / distBetweenSlice * revolutionWidth);
        while (rot >= 360)
            rot -= 360;

        while (px <= wEndingX) {
            slice = getWaterSlice(i);
            slice.show(true);
            slice.px = px;

            rot += revolutionWidth;
            if (rot >= 360)
                rot -= 360;

            // The bump both widens the amplitude and lowers the centre by half of the offset.
            slice.posOnWave = py - bumpOffset * 0.5f + MyMath.mySin(rot) * (revolutionHeight + bumpOffset);
            // Slices detached by GetSlicesAt keep their py, but posOnWave still tracks the wave.
            if(slice.canFollowWave) slice.py = slice.posOnWave;
            slice.showIfInsideOfCam();
            slice.refresh();
            px += distBetweenSlice;
            i++;
        }
        bumpOffset += (0 - bumpOffset) * 0.1f;
        waveRotate.rotY += bumpOffset * 0.5f;
        hideUnusedWaterSlices(i);
    }

     void hideUnusedWaterSlices(int fromIndex) {
        for(int i = fromIndex; i < waterSlices.length; i++) {
            FxWaterSlice s = waterSlices[i];
            s.show(false);
        }
    }

    FxWaterSlice getWaterSlice(int i) {
        // Indices arrive in order, so a missing index always equals the current length.
        if(i >= waterSlices.Length) {
            FxWaterSlice s = new FxWaterSlice(waterSliceId, waterContainer, sendBackOfContainer);
            s.py = py;
            waterSlices.push(s);
            return s;

        }
        return waterSlices[i];
    }

    public void setAnimdId(ModelFlashAnimation animId) {
        for (int i = 0; i < waterSlices.length; i++) {
            FxWaterSlice s = waterSlices[i];
            s.renderComponent.setAnim(animId);
        }

        waterSliceId = animId;
    }

    public override void destroy() {
        base.destroy();

        while (waterSlices.Length > 0)
        {
            FxWaterSlice s = waterSlices.shift();
            s.destroy();
        }
            
    }

    /// <summary>
    /// Phase and result are both truncated to int; no bump term is applied.
    /// </summary>
    public int getHeightAt(float px) {
        float i = MathFlash.floor(px / distBetweenSlice) ;
        int rot = (int)(waveRotate.rotY + i * revolutionWidth);
        return (int)(py + MyMath.mySin(rot) * revolutionHeight);
    }

    public int getXMax() {
        if (bounds == null)
            return 999999999;

        return (int)bounds.right;
    }

    public int getXMin() {
        if(bounds == null)
            return -999999999;

        return (int)bounds.x;
    }
    
}
