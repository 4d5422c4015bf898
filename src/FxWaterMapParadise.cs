/*
 * Water map that, once activated, sweeps a pink colour change across its slices. After the normal
 * slice placement, a threshold that starts 200 right of the camera x moves left at 300 per second.
 * Slices at or right of it play the paradise-to-pink transition once and then stay pink, while
 * slices left of it are reset to the paradise look. Finished stops the sweep and makes every slice
 * pink, including any recreated later.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.jalvelixEngine.utils;

public class FxWaterMapParadise : FxWaterMap
{
    public bool activated;
    float offSetX;

    public FxWaterMapParadise(DisplayObjectContainer container, bool i_SendBackOfContainer = true, float waveHeight = 100f, float waterHeight = 50f) : base(container, i_SendBackOfContainer, waveHeight, waterHeight)
    {
        activated = false;
        offSetX = 200f;
    }
    public override void checkSlices()
    {
        base.checkSlices();
        if (activated)
        {
            // After 2 seconds offSetX is -400, so every slice from 400 left of the camera x onward
            // has turned.
            offSetX -= Time.deltaTime * 300f;
            for (int i = 0; i < waterSlices.length; i++)
            {
                FxWaterSlice slice = waterSlices[i];
                bool start = slice.px >= CameraFlash.mainCamera.px + offSetX;
                if (start)
                {
                    if (slice.transitionned)
                    {
                        slice.SetAnimation(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_PINK);
                    }
                    else
                    {
                        slice.TransitionTo(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_PARADISE_TO_PINK, ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_PINK);
                    }
                }
                else
                {
                    slice.transitionned = false;
                    slice.SetAnimation(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_PARADISE);
                }
            }
        }

    }

    public void Finished()
    {
        activated = false;
        for (int i = 0; i < waterSlices.length; i++)
        {
            FxWaterSlice slice = waterSlices[i];
            slice.transitionned = false;
            slice.switchAnim(ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_PINK);
        }
        waterSliceId = ModelFlashAnimationEnum.FX_MAP_WATER_SLICE_PINK;
    }
}
