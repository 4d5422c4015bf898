/// <summary>
/// One-shot spawn: applyParams turns SPEED and the side parameter into a gravity vector and writes
/// it to each targeted actor that has a physics component, then the first update destroys the
/// spawn. Both axes start at 0, so the axis the side does not name stays 0.
/// </summary>
public class ApplyGravToAllEnemy : Spawn
{   

    public float gravX;
    public float gravY;

    public ApplyGravToAllEnemy() : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        gravX = 0;
        gravY = 0;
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
        MetaSpawnTarget metaTarget = MetaSpawnTarget.createFromStr(metaParams.getString(ModelParamEnum.TARGET));

        // SPEED is scaled, then clamped: SPEED 30 gives 3, and SPEED 80 gives 8, which is capped
        // to 5.
        speed = Utils.minMax(speed * 0.1f, 0, 5);

        if (s.id == ModelSideEnum.LEFT.id) { gravX = -speed; }
        if (s.id == ModelSideEnum.RIGHT.id) { gravX = speed; }
        if (s.id == ModelSideEnum.DOWN.id) { gravY = speed; }
        if (s.id == ModelSideEnum.UP.id) { gravY = -speed; }

        VectorFlash<ActorComponent> cs = metaTarget.appendListOfTarget(new VectorFlash<ActorComponent>());
        
        for (int i = 0; i < cs.length; i++)
        {
            Actor a = cs[i].actor;
            // Both axes are overwritten, which replaces any gravity the actor had before.
            if(a.physicComponent != null)
            {
                a.physicComponent.gravX = gravX;
                a.physicComponent.gravY = gravY;
            }
        }

    }

    public static ApplyGravToAllEnemy create()
    {
        return new ApplyGravToAllEnemy(); 
    }
}
