/// <summary>
/// Keeps at most one active scene. loadScene destroys the previous scene before starting the new
/// one, and destroyScene clears the animation and stage caches even when no scene exists. Each
/// update runs the scene's update and then startNewChildren, checking enabled before each call.
/// </summary>
public class GameSceneManager {
    public GameScene gameScene;
    public bool hasAScene;

    public GameSceneManager() {
        hasAScene = false;
    }

    public void loadScene(GameScene pGameScene) {
        destroyScene();
        gameScene = pGameScene;
        gameScene.start();         
        hasAScene = true;
        EldemexFlashManager.getInstance().eldemexStage.ClearCache();
    }

    public void destroyScene() {        
        if (hasAScene) { 
            gameScene.destroy();            
            hasAScene = false;
        }
        AnimationManager.factoryCache.ClearCache();
        EldemexFlashManager.getInstance().eldemexStage.ClearCache();
    }

    public void update() {
        if (hasAScene) {
            if (gameScene.enabled)
                gameScene.update();
            if (gameScene.enabled)
                gameScene.startNewChildren();
        }
    }
}
