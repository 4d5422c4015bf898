/// <summary>
/// One-shot spawn that sets the main camera's velocity from the position parameter in applyParams
/// and destroys itself on its first update.
/// </summary>
public class CamMoveEffect : Spawn
{
    public CamMoveEffect() : base()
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
        float x = metaParams.getPosition().xAsNumber();
        float y = metaParams.getPosition().yAsNumber();
        // The position is used as a velocity on each axis, not as a place to move to.
        CameraFlash.mainCamera.physicComponent.vx = x;
        CameraFlash.mainCamera.physicComponent.vy = y;


    }

    public static CamMoveEffect create()
    {
        return new CamMoveEffect();
    }

}
