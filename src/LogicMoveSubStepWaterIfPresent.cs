/// <summary>
/// Looks up the first FxSubstepWater effect once, at construction, and passes medium fake-wave
/// requests to it; when none existed at that moment, every request is ignored.
/// </summary>
public class LogicMoveSubStepWaterIfPresent
{
    private FxSubstepWater fxWater;

    public LogicMoveSubStepWaterIfPresent()
    {
        fxWater = MainGame.instance.gameSceneManager.gameScene.fxManager.getFirst(typeof(FxSubstepWater)) as FxSubstepWater;
    }

    public void fakeWaveMedium(float px)
    {
        if (!(null == fxWater))
        {
            fxWater.fakeWaveMedium(px);
        }
    }
}
