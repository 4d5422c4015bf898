/// <summary>
/// Base for hostile spawns that builds its parts in Init rather than in the constructor. Init
/// registers with the enemy manager, adds a render component on the ammo layer and adds a collision
/// circle that targets Hero.allCollisionEnemy and calls the overridable onCollision. It also adds
/// LogicDestroyOutsideOfCamBounds. Each circle is listed in the static allCollision vector. destroy
/// returns early if already destroyed; otherwise it removes that circle from the list and clears
/// both references.
/// </summary>
public class Enemy : Spawn
{
    public static VectorFlash<CollisionCircleComponent> allCollision = new VectorFlash<CollisionCircleComponent>();

    public CollisionCircleComponent circleColComponent;
    public LogicDestroyOutsideOfCamBounds logicDestroyOutSideOfCamBounds;

    public Enemy() { }

    public override void Init()
    {
        base.Init();

        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.ammoVisual, ModelFlashAnimationEnum.NULL);

        circleColComponent = CollisionCircleComponent.addToActor(this);
        circleColComponent.callbackOnCollision = new Callback(onCollision);
        circleColComponent.setTargets(Hero.allCollisionEnemy);
        allCollision.push(circleColComponent);

        logicDestroyOutSideOfCamBounds = LogicDestroyOutsideOfCamBounds.addToActor(this);
    }

    public override void destroy()
    {
        if (destroyed)
        {
            return;
        }
        base.destroy();

        for (int i = 0; i < allCollision.length; i++)
        {
            if (allCollision[i] == circleColComponent)
            {
                allCollision.splice(i, 1);
                break;
            }
        }
        
        circleColComponent = null;
        logicDestroyOutSideOfCamBounds = null;
    }

    protected virtual void onCollision()
    {
    }
}
