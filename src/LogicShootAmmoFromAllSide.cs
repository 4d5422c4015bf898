/// <summary>
/// Fires small boss ammo at the camera centre from the edges of the view. Each time a timer with a
/// waitMax of 6 completes, one ammo is spawned and the timer resets. Every random value comes from
/// the boss's metaSpawn with a rising offset, five draws per shot.
/// </summary>
public class LogicShootAmmoFromAllSide : ActorComponent
{
    private BossFinal2 boss;
    private SimpleTimer simpleTimer;
    private int offset;
    private Point v = new Point();

    public LogicShootAmmoFromAllSide(BossFinal2 pBoss)
    {
        boss = pBoss;
        simpleTimer = new SimpleTimer();
        simpleTimer.waitMax = 6;
    }

    public override void update()
    {
        base.update();

        simpleTimer.update();

        checkToShoot();
    }

    private void checkToShoot()
    {
        if (!simpleTimer.isCompleted())
        {
            return;
        }

        shootAmmo();
        simpleTimer.reset();
    }

    private void shootAmmo()
    {
        float side = getRandom();
        float x = CameraFlash.mainCamera.getRandomXInBounds(getRandom());
        float y = CameraFlash.mainCamera.getRandomYInBounds(getRandom());

        // A side draw below 0.33 puts the shot on the left edge, below 0.66 on the right edge, and
        // otherwise on the bottom edge; the other coordinate stays random within the bounds.
        if (side < 0.33f)
        {
            x = CameraFlash.mainCamera.boundsFOV.left;
        }
        else if (side < 0.66f)
        {
            x = CameraFlash.mainCamera.boundsFOV.right;
        }
        else
        {
            y = CameraFlash.mainCamera.boundsFOV.bottom;
        }

        shootAmmoFrom(x, y);
    }

    private float getRandom()
    {
        return MyMath.randomFromMetaSpawn(boss.metaSpawn, offset++);
    }

    private void shootAmmoFrom(float x, float y)
    {
        BossFinal2Ammo ammo = new BossFinal2Ammo();
        ammo.px = x;
        ammo.py = y;
        ammo.speedUpOnStart = false;
        ammo.scaleUp = false;
        ammo.renderComponent.animView.setScale(0.66f);
        ammo.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.backFxVisual);
        ammo.rotateAnimSpeed = 2f;

        // Aims at the camera centre, shifted by up to 50 either way, then scales the direction to
        // length 2: a shot 200 to the left of the camera with no shift gets a velocity of (2, 0).
        v.x = CameraFlash.mainCamera.px + (getRandom() * 100) - 50 - x;
        v.y = CameraFlash.mainCamera.py + (getRandom() * 100) - 50 - y;
        v.normalize(2f);

        ammo.physicComponent.vx = v.x;
        ammo.physicComponent.vy = v.y;

        ammo.refresh();
    }
}
