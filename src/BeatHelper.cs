/// <summary>
/// Spawn registered with the enemy manager that does nothing each frame beyond base.update; start
/// is overridden empty, so the base start step is skipped. headBang holds its beat effect: a camera
/// kickback, a white flash and a bump of the first FxWater found.
/// </summary>
public class BeatHelper : Spawn
{
        
    
    public BeatHelper() : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
    }


    public override void setRandomPos()
    {
        
    }
    /// <summary>
    /// Shared by every instance: true gives a -35 kickback and a 0.5 flash, false gives a -10
    /// kickback and a 0.1 flash.
    /// </summary>
    public static bool doFlashColor = true;
    private void headBang()
    {        
        EffectKickBack e1 = EffectKickBack.addToActor(CameraFlash.mainCamera, 0, doFlashColor ? -35 : -10);
        e1.kickbackEase.y = 0.95f;
        EffectFlashColor e2 = EffectFlashColor.create(0xFFFFFF, 5);
        e2.prct = doFlashColor ? 0.5f : 0.1f;
        e2.start();
        FxWater fxWater = MainGame.instance.gameSceneManager.gameScene.fxManager.getFirst(typeof(FxWater)) as FxWater;
        if (fxWater != null) { fxWater.bump(); }
        checkForActorGameLogic();
    }

    private void checkForActorGameLogic()
    {

        ActorMapLogic actorMapLogic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorMapLogic)) as ActorMapLogic;

        if (actorMapLogic == null) { return; }

    }

    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);        
    }

    public override void start() { }

    public override void update()
    {
        base.update();
    }


    public static BeatHelper create()
    {
        return new BeatHelper();
    }

}
