
/// <summary>
/// Coordinates four movement components on BossFinal1, which it adds in its constructor: left-right
/// rebound, ramp up, ramp down and crown. Only left-right starts enabled, and no method here
/// disables it. The prepare methods hand off to the ramp components, whose own prepare enables
/// them, and they disable the crown. jump and stopJump delegate to left-right and disable the other
/// three, startUpsideDown enables the crown, and endCrown centres the boss on the camera and
/// disables it.
/// </summary>
public class LogicBossFinalMove : ActorComponent {

    private BossFinal1 boss;
    public LogicBossFinalMoveLeftRight logicLeftright;
    public LogicBossFinalRampUp logicRampUp;
    public LogicBossFinalRampDown logicRampDown;
    public LogicBossFinalCrownAnim logicCrownAnim;

    public LogicBossFinalMove(BossFinal1 pBoss) {
        boss = pBoss;
        logicLeftright = pBoss.addComponent(new LogicBossFinalMoveLeftRight(pBoss)) as LogicBossFinalMoveLeftRight;
        logicRampUp = pBoss.addComponent(new LogicBossFinalRampUp(pBoss)) as LogicBossFinalRampUp;
        logicRampDown = boss.addComponent(new LogicBossFinalRampDown(pBoss)) as LogicBossFinalRampDown;
        logicCrownAnim = boss.addComponent(new LogicBossFinalCrownAnim(pBoss)) as LogicBossFinalCrownAnim;
        logicRampUp.enabled = false;
        logicRampDown.enabled = false;
        logicCrownAnim.enabled = false;
    }

    public void prepareForRampUp() {
        logicRampUp.prepare();
        logicCrownAnim.enabled = false;
    }

    public void prepareForRampDown() {
        logicRampDown.prepare();
        logicCrownAnim.enabled = false;
    }

    public void jump() {
        logicLeftright.jump();
        logicRampUp.enabled = false;
        logicRampDown.enabled = false;
        logicCrownAnim.enabled = false;
    }

    public void stopJump() {
        logicLeftright.stopJump();
        logicRampUp.enabled = false;
        logicRampDown.enabled = false;
        logicCrownAnim.enabled = false;
    }

    public void startUpsideDown() {
        logicCrownAnim.startUpsideDown();
        logicCrownAnim.enabled = true;
    }

    public void endCrown() {
        boss.px = CameraFlash.mainCamera.px;
        boss.py = CameraFlash.mainCamera.py;
        logicCrownAnim.enabled = false;
    }
}
