/// <summary>
/// Generic scene plus a public fxBackground field; start only runs the base setup.
/// </summary>
public class GameplayScene : GameScene {

    public FxBackground fxBackground;

    public GameplayScene() : base() {

    }

    public override void start() {
        base.start();
    }    
}
