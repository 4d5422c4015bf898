// The game's ripple: a ring that spreads once from where a shot leaves and hurts through the shape it draws.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// Plays its ripple once and goes; its hits come from its drawn clip, through CheckNewCollisions.
/// </summary>
public class EnemyRipple : VisualColActor
{
    public EnemyRipple()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.FX_RIPPLE_ANIM);
        renderComponent.animView.gotoAndPlay(1);
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        if (renderComponent.animView.isOnLastFrame())
        {
            destroy();
        }
    }
}
