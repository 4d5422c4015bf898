/*
 * Creates a wave that crosses the screen from a chosen side and grows while it moves. Each frame
 * it hits heroes inside a circle set off from its centre, and the size of that circle follows the
 * current scale. It starts at a random height, has no gravity, and is destroyed once it leaves the
 * camera bounds.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class Shockwave : Spawn
{
    private LogicSetOnSides logicSides;
    public float scaleSpeed = 0.2f;
    public float speed = 40f;


    public Shockwave()
    {
        GameScene.instance.enemyManager.add(this);

        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.ENEMY_SHOCKWAVE_ANIM);

        // Random y stays at least 100 away from the camera border; x is left to the side logic.
        setRandomPos();

        physicComponent = PhysicComponent.addToActor(this);
        physicComponent.gravY = 0f;

        LogicDestroyOutsideOfCamBounds.addToActor(this);

        logicSides = LogicSetOnSides.addToActor(this);
        // Defaults to the right side. setVelocityBasedOnSide sets the velocity to speed cast to
        // int and rotates the view to the side's angle.
        setVelocityBasedOnSide(ModelSideEnum.RIGHT);
    }

    public override void setRandomPos()
    {
        py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 0), 100);
    }

    public override void refresh()
    {
        base.refresh();
        renderComponent.animView.rotation = logicSides.modelSide.getAngle();
    }

    public override void update()
    {
        base.update();

        // The hit area uses the current scale. With scale 1 the circle has radius 15 and sits 50
        // units along x and 25 along y from the centre; with scale 2 all of these double.
        float size = renderComponent.animView.scaleX;


        float cX = px + MyMath.myCos(logicSides.angle - 90) * 50 * size;
        float cY = py + MyMath.mySin(logicSides.angle - 90) * 25 * size;

        float vx = MyMath.myCos(logicSides.angle + 90) * 50 * size;
        float vy = MyMath.mySin(logicSides.angle + 90) * 50 * size;

        // vx and vy point 90 degrees past the side's angle and are passed with the hit.
        CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, cX, cY, 15 * size, vx, vy);


        // The scale then grows by scaleSpeed each frame, so 1 becomes 1.2 on the next update.
        size += scaleSpeed;

        renderComponent.animView.setScale(size);
    }

    public void setVelocityBasedOnSide(ModelSide m)
    {
        logicSides.setFromModel(m);
        logicSides.modelSide.setVelocity(physicComponent, (int)speed);
        refresh();
    }

    public static Shockwave create()
    {
        Shockwave p = new Shockwave();
        return p;
    }
}
