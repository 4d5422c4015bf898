/*
 * Base for projectile actors: the constructor registers the actor with the game scene's enemy
 * manager, gives it a render component in the ammo layer with no animation yet, a collision circle
 * that calls onCollision, and removal once it leaves the camera bounds. Subclasses then set the
 * animation and physics and may push the circle onto the shared enemyAmmo list.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class Ammo : VisualColActor
{
    /// <summary>
    /// Shared by every Ammo instance; it holds collision circles rather than actors, so destroy
    /// finds its entry by this instance's circle.
    /// </summary>
    public static VectorFlash<CollisionCircleComponent> enemyAmmo = new VectorFlash<CollisionCircleComponent>();
    public CollisionCircleComponent circleColComponent;

    public Ammo()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);

        this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.ammoVisual, ModelFlashAnimationEnum.NULL);

        this.circleColComponent = CollisionCircleComponent.addToActor(this);
        this.circleColComponent.callbackOnCollision = new Callback(onCollision);

        LogicDestroyOutsideOfCamBounds.addToActor(this);
    }

    protected void onCollision()
    {
    }

    public override void destroy()
    {
        base.destroy();

        // Only the first entry equal to this actor's circle is spliced out; a circle pushed twice
        // leaves one entry in the list.
        for (int i = 0; i < enemyAmmo.length; i++)
        {
            if (enemyAmmo[i] == this.circleColComponent)
            {
                enemyAmmo.splice(i, 1);
                break;
            }
        }
    }
}
