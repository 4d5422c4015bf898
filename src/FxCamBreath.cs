// The game's camera breath: while it lives the camera slowly zooms in and out, like breathing.
/// <summary>
/// The zoom goes between 1 and 1 + 2 * ZOOM_DIFF; it is put back to 1 when the spawn goes.
/// </summary>
public class FxCamBreath : Spawn
{
    public const float ZOOM_DIFF = 0.02f;
    public float rot = 0f;
    public float rotSpeed = 2f;

    public FxCamBreath()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
    }

    public override void setRandomPos()
    {
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        rot += rotSpeed * GameSpeed.getSpeed();
        CameraFlash.mainCamera.zoom(1f + (MyMath.mySin(rot) + 1f) * ZOOM_DIFF);
    }

    public override void destroy()
    {
        if (destroyed)
        {
            return;
        }
        base.destroy();
        CameraFlash.mainCamera.zoom(1f);
    }

    public static FxCamBreath create()
    {
        return new FxCamBreath();
    }
}
