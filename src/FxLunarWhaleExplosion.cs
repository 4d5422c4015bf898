/// <summary>
/// Shows the lunar whale explosion: the render stays empty until start swaps in modelAnim and
/// attaches a LogicExplosionLunarWhaleGroup eased over timeExploding. Each update drives the
/// group's progress from the warning time unless the group tweens itself, sets alpha from the outro
/// time, and destroys the spawn once idle time is complete.
/// </summary>
public class FxLunarWhaleExplosion : Spawn
{
    private LogicExplosionLunarWhaleGroup logicGroup;
    public ModelFlashAnimation modelAnim;
    public float timeExploding;
    public float size;
    public FxLunarWhaleExplosion() : base()
    {
        this.timeExploding = 3000f;
        this.size = 50f;
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.EMPTY);
        this.modelAnim = ModelFlashAnimationEnum.FX_LUNARWHALE_SHAPE1_ANIM;
    }

    /// <summary>
    /// Does nothing, so px and py stay as set by whoever created it, as FxLunarWhale does.
    /// </summary>
    public override void setRandomPos()
    {
    }

    public override void start()
    {
        base.start();
        this.explodeWithAnim(this.modelAnim);
    }

    public override void initWithMetaspawn(MetaSpawn m)
    {
        base.initWithMetaspawn(m);
        var chose = m.metaParams.getMetaParam(ModelParamEnum.CUSTOM_CHOICE);
        var anim = ModelFlashAnimationEnum.getFromId(chose.simpleValue);
        if ((!anim.isNull && !anim.isEmpty()))
        {
            this.modelAnim = anim;
        }
        this.timeExploding = this.metaSpawn.metaParams.getTimeline().warningAsNumber();
        this.size = this.metaSpawn.metaParams.getNumber(ModelParamEnum.SIZE);
        if ((this.size < 10f))
        {
            this.size = 10f;
        }
    }

    public override void update()
    {
        base.update();
        this.checkForPrct();
        this.checkAlpha();
        if ((this.timeline.isIdleTimeComplete() == true))
        {
            this.destroy();
        }
    }

    private void checkAlpha()
    {
        // Alpha is twenty times the outro fraction left, capped at 1, so it drops only in the last
        // 5 percent: 0.03 left gives 0.6.
        float a = (this.timeline.getTimeLeftOutroPrct() * 20f);
        if ((a >= 1f))
        {
            a = 1f;
        }
        this.renderComponent.animView.anim.alpha = a;
    }

    private void checkForPrct()
    {
        if ((this.logicGroup == null))
        {
            return;
        }
        if ((this.logicGroup.autoTween == true))
        {
            return;
        }
        // Progress rises from 0 to 1 as the warning time is used up, e.g. 25 percent left gives
        // 0.75.
        this.logicGroup.prct = (1f - this.timeline.getTimeLeftWarningPrct());
    }

    private void explodeWithAnim(ModelFlashAnimation modelAnim)
    {
        this.renderComponent.animView.setAnim(modelAnim);
        this.logicGroup = this.addComponent(new LogicExplosionLunarWhaleGroup(this.renderComponent.animView.anim)) as LogicExplosionLunarWhaleGroup;
        this.logicGroup.setEaseByTime(this.timeExploding);
        // The group gets a tenth of size, e.g. the default 50 gives 5.
        this.logicGroup.size = (this.size * 0.1f);
    }

    public static FxLunarWhaleExplosion create()
    {
        return new FxLunarWhaleExplosion();
    }
}
