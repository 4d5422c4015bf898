/// <summary>
/// Enemy that registers with the enemy manager, draws the circle-from-edges animation and lets
/// LogicSyncRenderWithTimeline drive its frames from the timeline.
/// </summary>
public class CircleFromEdges : Spawn
{
    public CircleFromEdges() : base() 
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.ENEMY_CIRCLE_FROM_EDGES_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 120, 147, 148);

        setRandomPos();
        refresh();
    }

    /// <summary>
    /// Places it on the camera's centre; the constructor calls this before the first refresh.
    /// </summary>
    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
    }

    public override void update()
    {
        base.update();        
    }

    public static CircleFromEdges create()
    {
        return new CircleFromEdges();
    }
}
