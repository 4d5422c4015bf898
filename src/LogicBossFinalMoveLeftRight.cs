
/// <summary>
/// Rebounds BossFinal1 inside the camera view, inset 300 on each side horizontally and 100
/// vertically, so a view 1920 wide gives bounds 1320 wide. The bounds are refreshed after
/// base.update, so each rebound uses the previous frame's bounds. jump launches the boss along
/// rotationShoot at speed 10 and counts the jump; stopJump records the heading from the velocity
/// and then stops the boss.
/// </summary>
public class LogicBossFinalMoveLeftRight : LogicReboundOnWalls {

    private BossFinal1 boss;
    private int numJump;
    public float rotationDirection;
    public float speed = 10;

    //====================

    public LogicBossFinalMoveLeftRight(BossFinal1 pBoss) {
        boss = pBoss;
    }

    public override void start() {
        base.start();
        rotationDirection = 225;
    }

    public override void update() {
        base.update();
        refreshBounds();
    }

    //===============

    public void jump() {
        rotationDirection = boss.logicBossAtk.rotationShoot;
        boss.physicComponent.vx = MyMath.myCos(rotationDirection)*speed;
        boss.physicComponent.vy = MyMath.mySin(rotationDirection)*speed;
        numJump ++;
    }

    public void stopJump() {
        rotationDirection = MyMath.GetRotationFromVelocity(boss.physicComponent.vx, boss.physicComponent.vy);
        boss.physicComponent.vx = 0;
        boss.physicComponent.vy = 0;
    }

    //================
    private void refreshBounds() {
        bounds.x = CameraFlash.mainCamera.boundsFOV.x + 300;
        bounds.y = CameraFlash.mainCamera.boundsFOV.y + 100;
        bounds.width = CameraFlash.mainCamera.boundsFOV.width - 600;
        bounds.height = CameraFlash.mainCamera.boundsFOV.height - 200;
    }
}
