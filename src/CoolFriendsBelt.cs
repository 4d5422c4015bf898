// The game's conveyor belt: the moving belt along the bottom of the view that the saws ride on, shown until its outro ends.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class CoolFriendsBelt : Spawn
{
    public CoolFriendsBelt() : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_COOL_FRIENDS_BELT_ANIM);
        renderComponent.animView.isLooping = true;
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        ModelSideEnum.DOWN.setToCenterOfEdge(this);
    }

    public override void update()
    {
        base.update();
        if (!destroyed && timeline.isIdleTimeComplete())
        {
            destroy();
        }
    }

    public static CoolFriendsBelt create()
    {
        return new CoolFriendsBelt();
    }
}
