/*
 * Base class for collectible actors. Each new Item registers with the scene's item manager, gets a
 * render component in the ammo visual container and a collision circle aimed at
 * Hero.allCollisionItem, and adds that circle to the shared static allCollision list. A collision
 * calls onCollision, which subclasses override. destroy acts only once and removes the circle from
 * the shared list.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;

public class Item : Actor
{
    public CollisionCircleComponent circleColComponent;

    public Item()
    {
        MainGame.instance.gameSceneManager.gameScene.itemManager.add(this);
        this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.ammoVisual, ModelFlashAnimationEnum.NULL);
        this.circleColComponent = CollisionCircleComponent.addToActor(this);
        this.circleColComponent.callbackOnCollision = new Callback(this.onCollision);
        Item.allCollision.push(this.circleColComponent);
        this.circleColComponent.setTargets(Hero.allCollisionItem);
    }

    public override void destroy()
    {
        if (this.destroyed)
        {
            return;
        }
        base.destroy();
        this.removeCollisionEnemy();
        // removeCollisionEnemy reads this field, so it has to run before the field is cleared.
        this.circleColComponent = null;
    }

    public void removeCollisionEnemy()
    {
        this.circleColComponent.enabled = false;
        int index = Item.allCollision.IndexOf(this.circleColComponent);
        if (index != -1)
        {
            Item.allCollision.splice(index, 1);
        }
    }

    protected virtual void onCollision()
    {
        this.destroy();
    }

    public static VectorFlash<CollisionCircleComponent> allCollision = new VectorFlash<CollisionCircleComponent>();
}
