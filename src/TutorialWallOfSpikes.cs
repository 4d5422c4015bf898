/// <summary>
/// Builds a column of round spikes from the top-right corner of the camera view, one every size
/// units downward, each moving at direction 180 with the spawn's speed. The column is built in
/// applyParams and built again in start, and each build first destroys the spikes made before.
/// Destroying the wall destroys its spikes too.
/// </summary>
public class TutorialWallOfSpikes : Spawn
{
    private VectorFlash<RoundSpikes> allSpikes; 


    public int numSpikes = 5;
    public int size = 180;

    public TutorialWallOfSpikes()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        allSpikes = new VectorFlash<RoundSpikes>();
        // Places the column's top at the right and top edges of the view.
        this.setRandomPos();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.boundsFOV.right;
        py = CameraFlash.mainCamera.boundsFOV.top;
    }

    public override void destroy()
    {
        base.destroy();
        // Removes the spikes one by one until the list is empty.
        this.destroyAllSpikes();
    }


    private void destroyAllSpikes()
    {
        while (allSpikes.Length > 0)
        {
            Actor spikes = allSpikes.pop();
            spikes.destroy();
        } 
    }


    private void createAllSpikes()
    {
        // Clears earlier spikes so that a second build does not leave two columns.
        destroyAllSpikes();

        for (int i = 0; i < numSpikes; i++)
        {
            // Spike i sits i*size below the top; with size 180 the third spike is 360 down.
            createSpike((int)px, (int)(py + i * this.size));
        }
    }

    public override void start()
    {
        base.start();
        createAllSpikes();        
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        // These values replace the field defaults before the column is rebuilt.
        this.numSpikes = (int)m.getMetaParam(ModelParamEnum.NUM_SPIKES).getSimpleValueAsNumber();
        this.size = (int)m.getMetaParam(ModelParamEnum.SIZE).getSimpleValueAsNumber();
        createAllSpikes();
    }

    private RoundSpikes createSpike(int x, int y)
    {
        RoundSpikes spikes = new RoundSpikes();
        float speed = this.metaSpawn.metaParams.getNumber(ModelParamEnum.SPEED);

        MetaSpawnParamGroup metaSpawnParamGroup = new MetaSpawnParamGroup(ModelSpawnEnum.ROUND_SPIKES);
        metaSpawnParamGroup.setNumberToParamStr("direction", 180);
        // Each spike gets 1.1 times the spacing as its size, so neighbours overlap slightly.
        metaSpawnParamGroup.setNumberToParam(ModelParamEnum.SIZE, this.size * 1.1f);
        metaSpawnParamGroup.setNumberToParam(ModelParamEnum.SPEED, speed);

        // Parameters are applied before the position is set, so the column's x and y override
        // whatever position applyParams gives the spike.
        spikes.applyParams(metaSpawnParamGroup);
        spikes.px = x;
        spikes.py = y;



        allSpikes.push(spikes);
        return spikes;
    }

    public static TutorialWallOfSpikes create()
    {
        return new TutorialWallOfSpikes();
    }
}
