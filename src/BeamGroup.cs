// The game's beam star: several beams through one point, spread evenly around it from a rotation offset, all on the group's own timeline.
/// <summary>
/// The beams are made in start, so a caller may still move the group, change its rotation offset or
/// its timeline after initWithMetaspawn; they then live on their own and the group goes.
/// </summary>
public class BeamGroup : Spawn
{
    public int numBeams = 10;
    public float rotOffset = 0f;

    public BeamGroup()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        setRandomPos();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.px;
        py = CameraFlash.mainCamera.py;
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        numBeams = (int)m.getNumber(ModelParamEnum.NUM_SPIKES);
        rotOffset = m.getNumber(ModelParamEnum.ROTATION_OFFSET);
    }

    public override void start()
    {
        base.start();
        MetaSpawnTimeline t = metaSpawn.getTimeline();
        // Beams cross the centre, so half a turn is enough to spread them all.
        for (int i = 0; i < numBeams; i++)
        {
            Beam b = new Beam();
            b.initWithMetaspawn(MetaSpawn.createInTime(ModelSpawnEnum.BEAM_FROMANYWHERE, t.time()));
            b.metaSpawn.getTimeline().setWarning(t.warningAsNumber());
            b.metaSpawn.getTimeline().setOutro(t.outroAsNumber());
            if (!timeline.basedOnJukebox)
            {
                b.previewMode();
            }
            b.px = px;
            b.py = py;
            b.angle = rotOffset + i * 180f / numBeams;
            b.autoShakeCam = i == 0;
            b.refresh();
        }
        destroy();
    }

    public static BeamGroup create()
    {
        return new BeamGroup();
    }
}
