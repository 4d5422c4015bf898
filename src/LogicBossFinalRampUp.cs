
/// <summary>
/// Pins BossFinal1 to the camera's x and 200 above the camera centre on every update, and advances
/// an EffectRotate that was detached from the boss, so the rotation moves only from here. prepare
/// enables the component and places the boss relative to the camera's starting position.
/// </summary>
public class LogicBossFinalRampUp : ActorComponent {

    private EffectRotate effectRotate;
    private BossFinal1 boss;

    public LogicBossFinalRampUp(BossFinal1 pBoss) {
        boss = pBoss;
        effectRotate = EffectRotate.addToActorAdvanced(boss, 0, 20, 0, 2);
        effectRotate.autoCancelPreviousChanges = false;
        boss.removeComponent(effectRotate);
    }

    public override void update() {
        base.update();
		boss.px = CameraFlash.mainCamera.px;
		boss.py = CameraFlash.mainCamera.py - 200;
        effectRotate.update();
    }

    public void prepare() {
        enabled = true;
        boss.px = CameraFlash.mainCamera.startingPos.x;
        boss.py = CameraFlash.mainCamera.startingPos.y - 200;
    }
}
