/// <summary>
/// Actor component that defines only an empty constructor.
/// </summary>
public class LogicHelicoShakeWhenNearBoss : ActorComponent {

    public LogicHelicoShakeWhenNearBoss() {
	}

}
