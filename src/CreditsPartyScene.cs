/// <summary>
/// Scene that, when started, creates the credits party effect and sets the stage color to 0;
/// createParty loads it through the scene manager.
/// </summary>
class CreditsPartyScene : GameScene {
    private FxCreditsParty fxCredits;

    public CreditsPartyScene() : base() {
    }

    public override void start() {
        base.start();
        fxCredits = new FxCreditsParty();
        MainGame.stage.color = 0;
    }


    static public void createParty() {
        CreditsPartyScene demoScene = new CreditsPartyScene();
        MainGame.instance.gameSceneManager.loadScene(demoScene);
    }
}
