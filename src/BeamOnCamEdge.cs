// The game's edge beam: a beam that comes in from one side of the view, across it along the side's angle, sometimes lined up on a hero.
/// <summary>
/// The side decides the beam's angle (right 0, down 90, left 180, up 270) and the edge it sits on;
/// its position along that edge is random, or on a hero's line for prctSpawnOnPlayer percent of
/// spawns.
/// </summary>
public class BeamOnCamEdge : Beam
{
    private ModelSide m_modelSide = ModelSideEnum.LEFT;
    public float prctSpawnOnPlayer = 10f;

    public BeamOnCamEdge() : base()
    {
    }

    public ModelSide modelSide
    {
        get { return m_modelSide; }
        set
        {
            m_modelSide = value;
            angle = value.getAngle();
            value.setToCamEdge(this);
            refresh();
        }
    }

    public override void setRandomPos()
    {
        base.setRandomPos();
        if (m_modelSide != null)
        {
            m_modelSide.setToCamEdge(this);
        }
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        prctSpawnOnPlayer = m.getNumber(ModelParamEnum.PRCT_SPAWN_ON_PLAYER);
        ModelSide side = m.getSide();
        // A side still to be picked is drawn from the spawn's seeded random, so replays match.
        if (side.hasToPickRandomSide || side.isNull)
        {
            side = ModelSideEnum.pickRandomSide(MyMath.randomFromMetaSpawn(metaSpawn, 2));
        }
        m_modelSide = side;
        base.applyParams(m);
        angle = m_modelSide.getAngle();
        checkToSpawnOnPlayer();
        m_modelSide.setToCamEdge(this);
        refresh();
    }

    private void checkToSpawnOnPlayer()
    {
        if (MyMath.randomFromMetaSpawn(metaSpawn, 3) * 100f >= prctSpawnOnPlayer)
        {
            return;
        }
        Actor hero = MainGame.instance.gameSceneManager.gameScene.getRandomHero();
        if (hero == null)
        {
            return;
        }
        // A vertical beam takes the hero's x, a horizontal one its y.
        if (m_modelSide.isVertical)
        {
            px = hero.px;
        }
        else
        {
            py = hero.py;
        }
    }

    public static BeamOnCamEdge createBeamOnCamEdge()
    {
        return new BeamOnCamEdge();
    }
}
