/// <summary>
/// Gameplay scene that plays one story checkpoint as a demo. Every static entry point funnels into
/// startDemoLevel, which hands a new scene to the scene manager; loadScene then calls start, which
/// creates the level logic actor. On destroy, the song asset held by that actor is unloaded.
/// </summary>
public class DemoLevelScene : GameplayScene {

    public ActorDemoLevelLogic actorNormalLevel;
    protected ModelStoryCheckpoint modelSong;

    public DemoLevelScene(ModelStoryCheckpoint pModelSong) : base() {
        modelSong = pModelSong;
    }

    public override void start() {
        base.start();
        actorNormalLevel = getLevelLogicActor();
    }

    protected ActorDemoLevelLogic getLevelLogicActor() {
        return new ActorDemoLevelLogic(modelSong);
    }

    /// <summary>
    /// Because the selector cycles a list it shuffled once, repeated calls walk through the demo
    /// songs in a fixed order.
    /// </summary>
    static public void startRandomDemoLevel() {        
        startFromModelSong(DemoSceneSongSelector.pickNextSong());
    }

    static public void startFromModelSongProgress(MetaSongProgress metaLevel) {
        startFromModelSong(metaLevel.modelSong);
    }
    
    static public void startFromModelSong(ModelStoryCheckpoint modelSong) {
        startDemoLevel(modelSong);
    }

    static private DemoLevelScene startDemoLevel(ModelStoryCheckpoint modelSong) {
        DemoLevelScene demoScene = new DemoLevelScene(modelSong);
        MainGame.instance.gameSceneManager.loadScene(demoScene);
        return demoScene;
    }

    public override void destroy() {
        base.destroy();        
        // This relies on start having created actorNormalLevel; loadScene calls start right after
        // building the scene.
        actorNormalLevel.metaSong.UnloadSongFla();
    }
}
