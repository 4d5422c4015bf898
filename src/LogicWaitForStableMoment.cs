/// <summary>
/// Waits for a moment when nothing is loading or animating, then hard-kills the game, runs the
/// optional onAfterKill callback and removes itself, so the kill happens at most once per instance.
/// Each update tests three conditions: no UI_LoadingWithTips is open, AssetManager has no pending
/// request, and the scene's fx manager holds none of the listed wall construction animations.
/// </summary>
class LogicWaitForStableMoment : ActorComponent
{
    /// <summary>
    /// Optional; invoked right after hardKillGame and skipped when null.
    /// </summary>
    internal Callback onAfterKill;

    public LogicWaitForStableMoment()
    {

    }
    public override void update()
    {
        base.update();

        checkForStableMoment();
    }

    private void checkForStableMoment()
    {
        if (!isStableMoment()) return;
        
        // The game is killed before the callback runs, and the component removes itself last so
        // later updates do not trigger another kill.
        MainGame.instance.hardKillGame();

        if (onAfterKill != null)
        {
            onAfterKill.call();
        }

        destroyAndRemoveFromActor();
    }

    private bool isStableMoment()
    {
        if (UIBase.manager.hasInstanceOf(typeof(UI_LoadingWithTips))) return false;

        if (AssetManager.hasRequestPending()) return false;

        if (isInTransition()) return false;

        return true;
    }

    private bool isInTransition()
    {
        // With no scene there are no fx to inspect, so stability then rests only on the loading UI
        // and asset checks.
        if (!MainGame.instance.gameSceneManager.hasAScene) return false;
        
        // Any one of these twelve construction animation types, forward or backward, counts as a
        // transition in progress.
        if (MainGame.instance.gameSceneManager.gameScene.fxManager.hasInstanceOf(typeof(FxConstructionCircleWallAnim))) return true;
        if (MainGame.instance.gameSceneManager.gameScene.fxManager.hasInstanceOf(typeof(FxConstructionCircleWallBackwardsAnim))) return true;
        if (MainGame.instance.gameSceneManager.gameScene.fxManager.hasInstanceOf(typeof(FxConstructionPentagonWallAnim))) return true;
        if (MainGame.instance.gameSceneManager.gameScene.fxManager.hasInstanceOf(typeof(FxConstructionPentagonWallBackwardsAnim))) return true;
        if (MainGame.instance.gameSceneManager.gameScene.fxManager.hasInstanceOf(typeof(FxConstructionSpikeWallAnim))) return true;
        if (MainGame.instance.gameSceneManager.gameScene.fxManager.hasInstanceOf(typeof(FxConstructionSpikeWallAnimBackward))) return true;
        if (MainGame.instance.gameSceneManager.gameScene.fxManager.hasInstanceOf(typeof(FxConstructionSquareWallAnim))) return true;
        if (MainGame.instance.gameSceneManager.gameScene.fxManager.hasInstanceOf(typeof(FxConstructionSquareWallBackwardsAnim))) return true;
        if (MainGame.instance.gameSceneManager.gameScene.fxManager.hasInstanceOf(typeof(FxConstructionSquareWallChallengeAnim))) return true;
        if (MainGame.instance.gameSceneManager.gameScene.fxManager.hasInstanceOf(typeof(FxConstructionTriangleWallAnim))) return true;
        if (MainGame.instance.gameSceneManager.gameScene.fxManager.hasInstanceOf(typeof(FxConstructionTriangleWallBackwardsAnim))) return true;
        if (MainGame.instance.gameSceneManager.gameScene.fxManager.hasInstanceOf(typeof(FxConstructionWallAnim))) return true;

        return false;
    }
}
