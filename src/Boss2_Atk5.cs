// The second boss's fifth attack: from one side of the view a fan of growing shots bursts out toward the other side, each leaving a ripple where it starts.
/// <summary>
/// Fires NUM_SHOTS shots SPREAD degrees apart, centred on the way into the view, once it starts,
/// then goes.
/// </summary>
public class Boss2_Atk5 : Spawn
{
    public const int NUM_SHOTS = 5;
    public const float SPREAD = 15f;
    public const float SHOT_SPEED = 5f;

    public ModelSide modelSide = ModelSideEnum.LEFT;

    public Boss2_Atk5()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        setRandomPos();
    }

    public override void setRandomPos()
    {
        modelSide.setToCenterOfEdge(this);
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        modelSide = m.getSide();
        if (modelSide.hasToPickRandomSide)
        {
            modelSide = ModelSideEnum.pickRandomSide(MyMath.randomFromMetaSpawn(metaSpawn, 2));
        }
        base.applyParams(m);
        modelSide.setToCamEdge(this);
    }

    public override void start()
    {
        base.start();
        float angle = modelSide.getOpposite().getAngle();
        for (int i = 0; i < NUM_SHOTS; i++)
        {
            float rot = angle + (i - (NUM_SHOTS - 1) * 0.5f) * SPREAD;
            Boss2BarracudaAtk5Ammo ammo = new Boss2BarracudaAtk5Ammo();
            ammo.px = px;
            ammo.py = py;
            ammo.physicComponent.vx = MyMath.myCos(rot) * SHOT_SPEED;
            ammo.physicComponent.vy = MyMath.mySin(rot) * SHOT_SPEED;
        }
        EnemyRipple ripple = new EnemyRipple();
        ripple.px = px;
        ripple.py = py;
        ripple.CheckNewCollisions(ripple.renderComponent.animView.anim);
        destroy();
    }

    public static Boss2_Atk5 create()
    {
        return new Boss2_Atk5();
    }
}
