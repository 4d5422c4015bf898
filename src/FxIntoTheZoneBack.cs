// The game's zone background: a turned backdrop that fades in over its warning and plays out over its outro, behind the zone's squares.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxIntoTheZoneBack : Spawn
{
    public FxIntoTheZoneBack() : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_INTO_THE_ZONE_BACK_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 61, 70, 71);
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        // Sits on the camera centre, so the backdrop fills the current view.
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        renderComponent.animView.rotation = m.getNumber(ModelParamEnum.ROTATION_OFFSET);
        refresh();
    }

    public static FxIntoTheZoneBack create()
    {
        return new FxIntoTheZoneBack();
    }
}
