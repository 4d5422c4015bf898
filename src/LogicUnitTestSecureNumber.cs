/// <summary>
/// Stress test that creates 999,999 SecureNumber values on start and, on every update, writes a new
/// random value between 0 and 999,999 into each one.
/// </summary>
class LogicUnitTestSecureNumber : ActorComponent {

    VectorFlash<SecureNumber> list = new VectorFlash<SecureNumber>();
    public LogicUnitTestSecureNumber() {
    }

    public override void start() {
        base.start();
        for (int i = 0; i < 999999; i++) {
            list.push(new SecureNumber(0));
        }
    }

    public override void update() {
        base.update();
        for (int i = 0; i < list.length; i++) {
            list[i].value = UnityEngine.Random.value * 999999;
        }
    }
}
