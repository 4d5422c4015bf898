// The game's shooting triangle: appears on its spot, warns, then fires a spread of red shots from its three corners.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// At the strike it fires NUM_SHOTS shots in a ring turned by its own rotation, then plays out.
/// </summary>
public class TriangleShoot : Spawn
{
    public const int NUM_SHOTS = 3;

    public TriangleShoot()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_TRIANGLE_SHOOT_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 61, 70, 71);
        setRandomPos();
        refresh();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 0), 100);
        py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 1), 100);
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();
        WeaponCircleComponent weapon = WeaponCircleComponent.addWeaponCircleToActor(this);
        weapon.ammoNum = NUM_SHOTS;
        // The first shot leaves from the top corner.
        weapon.rotOffset = renderComponent.animView.rotation - 90;
        weapon.circleVelocity = 8;
        weapon.targets = Hero.allCollisionEnemy;
        weapon.ammoClass = typeof(RedAmmo);
        weapon.shoot(0, 0);
    }

    public static TriangleShoot create()
    {
        return new TriangleShoot();
    }
}
