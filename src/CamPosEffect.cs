/// <summary>
/// Registers itself with the enemy manager when built. When params are applied, it copies the x and
/// y of its position parameter onto the main camera's position. It then destroys itself in its
/// first update, after the base update runs.
/// </summary>
public class CamPosEffect : Spawn
{
    public CamPosEffect()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
    }
    public override void setRandomPos()
    {
    }
    public override void update()
    {
        base.update();
        destroy();
    }
    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);
        float px = metaParams.getPosition().xAsNumber();
        float py = metaParams.getPosition().yAsNumber();
        CameraFlash.mainCamera.px = px;
        CameraFlash.mainCamera.py = py;
    }
    public static CamPosEffect create()
    {
        return new CamPosEffect();
    }
}
