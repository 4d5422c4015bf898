
/// <summary>
/// A checkpoint marker that drifts left across the screen with a background effect, kept in the fx
/// manager rather than the enemy manager. Each update completes it once the music has passed
/// posInMusic, once it has left the camera's left edge, or once LogicCheckPointCheck reports a hero
/// reaching it; completion informs that logic and destroys the marker. start keeps only one
/// checkpoint, and applyParams picks the background frame the effect shows.
/// </summary>
public class CheckPoint : Spawn
{
    public int posInMusic;
    public bool forceLastCheckPoint;
    /// <summary>
    /// Crossing time. The constructor divides it by 1000 and multiplies by 60 to get an update
    /// count, and start replaces it with the timeline's warning time.
    /// </summary>
    private float timeInScreen;
    private GameEffect fxBack;

    public static bool showCheckpointTuto = true;
    public ModelBackGround modelBackGround = ModelBackGroundEnum.BLACK;
    public CheckPoint() : base()
    {
        fxBack = GameEffect.createFx(CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_BG_INGAME_ANIM,px, py);
        fxBack.renderComponent.animView.gotoAndStop(modelBackGround.frame);
        timeInScreen = 5000;
        GameScene.instance.fxManager.add(this);

        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_CHECKPOINT_ANIM);
        physicComponent = PhysicComponent.addToActor(this);
        // Speed to cover 1280 units in timeInScreen: 1280 / -(5000/1000*60) = 1280 / -300, about
        // -4.27 per update, so the marker moves left.
        physicComponent.vx = (1280 / ( -(timeInScreen / 1000) * 60) );
        setRandomPos();

        // Visible only when story progress shows the checkpoint tutorial and demo mode is off;
        // initWithMetaspawn sets this again.
        checkpointMc.visible = MetaGameProgress.instance.metaStoryProgress.isCheckTutoVisible() && !LogicDemoMode.isDemoMode;
    }

    public override void start()
    {
        base.start();
        timeInScreen = metaSpawn.getTimeline().warningAsNumber();
        destroyIfAlreadyAnotherCheckPoint();
    }

    public void destroyIfAlreadyAnotherCheckPoint()
    {
        // Counts CheckPoint instances in the enemy manager, and this one is destroyed when more
        // than one is found.
        VectorFlash<Actor> list = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(CheckPoint), new VectorFlash<Actor>());
        if (list.Length > 1)
        {
           destroy();
        }

    }

    public override void destroy()
    {
        base.destroy();
        // fxBack belongs to this marker and is removed with it.
        if (fxBack != null) { fxBack.destroy(); }
    }

   

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.boundsFOV.right;
        py = CameraFlash.mainCamera.py;
    }

    public override void initWithMetaspawn(MetaSpawn m)
    {
        base.initWithMetaspawn(m);
        // The timeline time at spawn, compared on each update with the music's playback position.
        posInMusic =(int) m.getTimeline().time();

        checkpointMc.visible = isFirstOfAll();
    }

    private bool isFirstOfAll()
    {
        if (!MetaGameProgress.instance.metaStoryProgress.isCheckTutoVisible()) { return false; }
        if (LogicDemoMode.isDemoMode) { return false; }
        return false;
    }



    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);
        modelBackGround = metaParams.getBackGround();
        // When no background is given or the game is not a promo event, this falls back to a
        // random background that differs from the current one. Without an FxBackground, the
        // parameter value is kept.
        if (modelBackGround.isNull || !MetaGameProgress.instance.modelTypeOfGame.isPromoEvent())
        {
            FxBackground f = GameScene.instance.logicManager.getFirst(typeof(FxBackground)) as FxBackground;
            if (f != null)
            {
                modelBackGround = f.getRandomBackgroundDiffThanCurrent();
            }
        }
        refresh();
    }

    public override void update()
    {
        base.update();
        // Without music there is no position to compare, so the completion and cleanup checks are
        // skipped.
        if (timeline.music == null) { return; }
        DynamicMusic m = timeline.music.sfxViewDynamic;
        if (posInMusic < m.position || px < CameraFlash.mainCamera.boundsFOV.left || hasAnyHeroReachCheckint()) { completeCheckPoint(); }
        if (px > CameraFlash.mainCamera.boundsFOV.right + 100) { destroy(); }

        fxBack.px = px;
        // The background effect sits half the game height above the marker.
        fxBack.py = py - ResolutionManager.getGameHeight() * 0.5f ;
        fxBack.refresh();
        refresh();
    }

    private bool hasAnyHeroReachCheckint()
    {
        LogicCheckPointCheck logic =  getCheckPointLogic();
        if (logic == null) { return false; }
        return logic.hasAnyHeroReachCheckpoint(this);
    }

    private void correctPosition()
    {
        if (destroyed) { return; }
        DynamicMusic m = timeline.music.sfxViewDynamic;
        // Fraction of the crossing done: posInMusic 10000, position 7500 and timeInScreen 5000
        // give 1 - 0.5 = 0.5, so px = right edge - 640.
        float delta = 1 - ((posInMusic - m.position) / timeInScreen);
        if (m.isPlaying)
        {
            px = CameraFlash.mainCamera.boundsFOV.right - ( delta * 1280);
        }
    }


    public override void refresh()
    {
        base.refresh();
        refreshAnim();
    }

   


    private void refreshAnim()
    {
        if (fxBack == null) { return; }
        if (!fxBack.renderComponent.animView.hasAnim()) { return; }
        fxBack.renderComponent.animView.gotoAndStop(modelBackGround.frame);
        fxBack.renderComponent.animView.anim.visible = true;
        // The background effect is shown only in promo events.
        if(!MetaGameProgress.instance.modelTypeOfGame.isPromoEvent()) { fxBack.renderComponent.animView.anim.visible = false; }
    }

    public void completeCheckPoint()
    {
        LogicCheckPointCheck logic =  getCheckPointLogic();
        if (logic != null)
        {
            logic.completeCheckPoint(this);
        }
        // The marker is destroyed even when no LogicCheckPointCheck exists.
        destroy();
    }

    public LogicCheckPointCheck getCheckPointLogic()
    {
        return MainGame.instance.gameSceneManager.gameScene.logicManager.getFirstComponent(typeof(LogicCheckPointCheck)) as LogicCheckPointCheck;
    }

    public static CheckPoint getCheckPoint()
    {
        return GameScene.instance.fxManager.getFirst(typeof(CheckPoint)) as CheckPoint;
    }

    public static CheckPoint create()
    {
        return new CheckPoint();
    }

    public DisplayObject checkpointMc { get { return  renderComponent.animView.anim.getChildByName("checkpointMc"); } }
}
