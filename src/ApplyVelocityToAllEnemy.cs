/// <summary>
/// Spawn that sets the physics velocity of each actor matched by its TARGET parameter to the vx and
/// vy parameters, once, when applyParams runs. The constructor registers it with the scene's enemy
/// manager, and setRandomPos picks no position.
/// </summary>
public  class ApplyVelocityToAllEnemy : Spawn 
{
    public float vx;
    public float vy;

    public ApplyVelocityToAllEnemy()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        vx = 0;
        vy = 0;
    }

	public override void setRandomPos () 
	{
	}

	public override void update ()
	{
		base.update();
        // Destroys itself on its first update, because the velocity was already set during
        // applyParams.
        destroy();
	}

	public override void applyParams(MetaSpawnParamGroup metaParams)
	{
	    base.applyParams(metaParams);

        float vxMod = metaParams.getNumberStr("vx");
        float vyMod = metaParams.getNumberStr("vy");
        var metaTarget = MetaSpawnTarget.createFromStr(metaParams.getString(ModelParamEnum.TARGET));
        var targetCharacters = new VectorFlash<ActorComponent>();
        targetCharacters = metaTarget.appendListOfTarget(targetCharacters);
        for (int i = 0; i < targetCharacters.length; i++)
        {
            var target = targetCharacters[i].actor;
            // Actors without a physics component are skipped and keep their current motion.
            if (target.physicComponent == null)
                continue;

            target.physicComponent.vx = vxMod;
            target.physicComponent.vy = vyMod;
        }
	}

    public static ApplyVelocityToAllEnemy create()
    {
        return new ApplyVelocityToAllEnemy();
    }
}
