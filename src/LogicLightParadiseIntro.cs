/// <summary>
/// Fades a light clip named lightMc in the map animation: start attaches a LogicAlphaOnOff to the
/// actor with a very slow ease of 0.001.
/// </summary>
public class LogicLightParadiseIntro : ActorComponent {
    private FxMap fxMap;

    public LogicLightParadiseIntro(FxMap pFxMap) {
        this.fxMap = pFxMap;
    }

    public override void start() {
        base.start();

        logicAlphaOnOff = actor.addComponent(new LogicAlphaOnOff(lightMc)) as LogicAlphaOnOff;
        logicAlphaOnOff.easeSpeed = 0.001f;
    }

    public override void update() {
        base.update();
    }

    public LogicAlphaOnOff logicAlphaOnOff;

    public MovieClip lightMc {
        get { return fxMap.renderComponent.animView.anim.getChildByName("lightMc") as MovieClip; }
    }

}
