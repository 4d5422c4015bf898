/// <summary>
/// Plays a whale block animation at the camera's starting position that shakes the camera and
/// itself at frames 120 and 145, then at frame 165 hands over to an FxLunarWhaleExplosion and
/// destroys itself. The explosion takes this spawn's chosen animation, size, outro time as
/// timeExploding, and position. Before its warning or after its outro, update destroys it.
/// </summary>
public class FxLunarWhale : Spawn
{
    private ModelFlashAnimation modelAnim;
    public float timeExploding;
    public float size;
    public FxLunarWhale() : base()
    {
        this.timeExploding = 5000f;
        this.size = 50f;
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.ENEMY_LUNAR_WHALE_BLOCK1_ANIM);
        LogicSyncRenderWithTimeline.addToActor(this, 120, 174, 175);
        this.modelAnim = ModelFlashAnimationEnum.ENEMY_LUNAR_WHALE_BLOCK1_ANIM;
        this.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(this.shakeCam), 120);
        this.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(this.shakeCam), 145);
        // The callback returns the explosion that explodeWithAnim creates.
        this.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new CallbackWithReturn<FxLunarWhaleExplosion>(this.explodeWithAnim), 165);
    }

    private void shakeCam()
    {
        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 5f, 5f);
        EffectShakeRotateUI.addToActor(this, this.renderComponent.animView.anim, 10f);
    }

    public override void setRandomPos()
    {
        this.px = CameraFlash.mainCamera.startingPos.x;
        this.py = CameraFlash.mainCamera.startingPos.y;
    }

    public override void start()
    {
        base.start();
    }

    public override void initWithMetaspawn(MetaSpawn m)
    {
        base.initWithMetaspawn(m);
        var chose = m.metaParams.getMetaParam(ModelParamEnum.CUSTOM_CHOICE);
        var anim = ModelFlashAnimationEnum.getFromId(chose.simpleValue);
        // CUSTOM_CHOICE replaces the animation only when it names a non-null, non-empty one;
        // otherwise modelAnim stays the block animation and the explosion is given that.
        if ((!anim.isNull && !anim.isEmpty()))
        {
            this.modelAnim = anim;
        }
        // timeExploding comes from the outro time, and SIZE is raised to at least 10.
        this.timeExploding = this.metaSpawn.metaParams.getTimeline().outroAsNumber();
        this.size = this.metaSpawn.metaParams.getNumber(ModelParamEnum.SIZE);
        if ((this.size < 10f))
        {
            this.size = 10f;
        }
    }

    public override void update()
    {
        base.update();
        if ((this.timeline.isBeforeWarningOrAfterOutro() == true))
        {
            this.destroy();
        }
    }

    private FxLunarWhaleExplosion explodeWithAnim()
    {
        FxLunarWhaleExplosion mc = (FxLunarWhaleExplosion)FxLunarWhaleExplosion.create();
        mc.syncWithMusic(ModelSpawnEnum.LUNAR_WHALE_EXPLOSION, this);
        // The explosion's outro is set to 1500 after syncWithMusic ties it to the music and to
        // this spawn.
        mc.metaSpawn.getTimeline().setOutro(1500);
        mc.modelAnim = ModelFlashAnimationEnum.FX_LUNARWHALE_SHAPE2_ANIM;
        mc.modelAnim = this.modelAnim;
        mc.size = this.size;
        mc.timeExploding = this.timeExploding;
        mc.px = this.px;
        mc.py = this.py;
        // The shake is attached to the explosion but rotates this whale's animation; the fade acts
        // on the explosion's own animation.
        EffectShakeRotateUI.addToActor(mc, this.renderComponent.animView.anim, 20f);
        EffectFadeOut.addToActorWithSpecificMc(mc, mc.renderComponent.animView.anim, 100, 16777215u);
        this.destroy();
        return mc;
    }

    public static FxLunarWhale create()
    {
        return new FxLunarWhale();
    }
}
