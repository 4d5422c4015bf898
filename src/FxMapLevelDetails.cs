/*
 * Foreground actor that shows a map level's details from a stopped animation wrapped in a view.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using flash.display;

public class FxMapLevelDetails : Actor
{
    public ViewMapLevelDetails viewLevelDetails;

    public FxMapLevelDetails()
        : base()
    {
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlash.mainCamera.gameVisualContainer.foreFxVisual,
            ModelFlashAnimationEnum.FX_MAPLEVELDETAILS_ANIM);
        renderComponent.animView.stop();
        viewLevelDetails = new ViewMapLevelDetails(this, renderComponent.animView.anim);
    }

    internal void animPunched()
    {
        // The punch scales the visual from 2 back to 1, shakes its rotation by 15 and fades it out
        // over NUM_FRAME_TO_BLACK toward white.
        EffectScaleBackTo1.addToActorWithSpecificMc(this, viewLevelDetails.visual, 2f, 2f);
        EffectShakeRotateUI.addToActor(this,viewLevelDetails.visual, 15);
        EffectFadeOut.addToActorWithSpecificMc(this,viewLevelDetails.visual, NUM_FRAME_TO_BLACK, 0xFFFFFF);

    }
}
