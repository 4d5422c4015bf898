/// <summary>
/// One-shot spawn: applyParams gives the camera's transform actor an elastic kickback opposite the
/// side parameter, sized by SPEED, and the first update destroys the spawn.
/// </summary>
public class CamBeatEffect : Spawn
{
    public CamBeatEffect() : base()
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
        float speed = metaParams.getNumber(ModelParamEnum.SPEED);
        ModelSide s = metaParams.getSide();
        float angle = s.getOpposite().getAngle();
        // The vertical part is halved, so kicks along y are weaker than kicks along x.
        EffectKickBackElastic.addToActor(CameraFlash.mainCamera.actorForTransform, MyMath.myCos(angle) * speed, MyMath.mySin(angle) * speed * 0.5f, 10);

    }

    public static CamBeatEffect create()
    {
        return new CamBeatEffect();
    }

}
