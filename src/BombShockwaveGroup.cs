// The game's shockwave row: a line of shockwave parts that burst out of one side of the view, spreading from a point along that edge.
/// <summary>
/// The parts are made in start, so callers may still move the group, set its side or change its
/// timeline after syncing it; each part strikes PART_DELAY ms after its inner neighbour.
/// </summary>
public class BombShockwaveGroup : Spawn
{
    public const float DIST_BETWEEN_PART = 100f;
    public const float PART_DELAY = 50f;

    public ModelSide modelSide = ModelSideEnum.DOWN;

    public BombShockwaveGroup()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        setRandomPos();
    }

    public override void setRandomPos()
    {
        modelSide.setPosOfActorRandomAwayFromBound(this, 100);
        modelSide.setToCamEdge(this);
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
        createPart(px, py, 0);
        // Parts go both ways along the edge until they leave the view.
        float halfLength = modelSide.isVertical ? CameraFlash.mainCamera.boundsFOV.width : CameraFlash.mainCamera.boundsFOV.height;
        int partCount = MathFlash.ceilInt(halfLength / DIST_BETWEEN_PART);
        for (int i = 1; i <= partCount; i++)
        {
            float d = i * DIST_BETWEEN_PART;
            if (modelSide.isVertical)
            {
                createPart(px - d, py, i);
                createPart(px + d, py, i);
            }
            else
            {
                createPart(px, py - d, i);
                createPart(px, py + d, i);
            }
        }
        destroy();
    }

    private void createPart(float x, float y, int i)
    {
        MetaSpawnTimeline t = metaSpawn.getTimeline();
        BombShockwavePart part = BombShockwavePart.create();
        part.initWithMetaspawn(MetaSpawn.createInTime(ModelSpawnEnum.BOMB_SHOCKWAVE, t.time() + i * PART_DELAY));
        part.metaSpawn.getTimeline().setWarning(t.warningAsNumber());
        part.metaSpawn.getTimeline().setOutro(t.outroAsNumber());
        if (!timeline.basedOnJukebox)
        {
            part.previewMode();
        }
        part.px = x;
        part.py = y;
        part.setSide(modelSide);
    }

    public static BombShockwaveGroup create()
    {
        return new BombShockwaveGroup();
    }
}
