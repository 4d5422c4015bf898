/// <summary>
/// Draws a triangle outline that subdivides in steps: start draws a base triangle and performs the
/// first step, and each "iterate" message performs another, up to maxIterations. A step takes every
/// triangle queued by the previous one, draws its inner inverted triangle and queues the three
/// triangles returned by createT1, createT2 and createT3. Each drawn edge becomes a
/// LogicLineToFractal component. Every iterate call also sets the outline to full alpha and pulses
/// its scale, even after subdivision has stopped.
/// </summary>
public class FxFractalTriangle : Actor
{
    public MetaTriangle metaTriangle;
    public int iterations;
    public LogicRotate logicRotate;
    public LogicAlphaOnOff logicAlphaOnOff;
    public bool autoDestroyOnOutro;
    public Callback callbackOnEndIteration;
    public VectorFlash<MetaTriangle> triangleToProcess = new VectorFlash<MetaTriangle>();
    /// <summary>
    /// With 2, the base triangle and its three children get inner triangles; the nine grandchildren
    /// are queued but never drawn.
    /// </summary>
    private int maxIterations = 2;
    public FxFractalTriangle() : base()
    {
        UIBase.manager.add(this);
        this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.EMPTY);
        this.metaTriangle = new MetaTriangle();
        this.renderComponent.animView.anim.graphics.lineStyle(5u, 14022396u, 0.25f);
        this.logicRotate = LogicRotate.addToActor(this);
        this.logicRotate.rotateSpeed = 0.1f;
        this.logicAlphaOnOff = this.addComponent(new LogicAlphaOnOff(this.renderComponent.animView.anim)) as LogicAlphaOnOff;
        this.logicAlphaOnOff.isOn = false;
        this.logicAlphaOnOff.visual.alpha = 0f;
        this.logicAlphaOnOff.easeSpeed = 0.05f;
    }

    public override void destroy()
    {
        this.renderComponent.animView.anim.graphics.clear();
        base.destroy();
    }

    public override void start()
    {
        base.start();
        this.metaTriangle.setOfSize(300f, 60f);
        this.drawTriangle(this.metaTriangle);
        this.triangleToProcess.push(this.metaTriangle);
        this.iterate();
    }

    public void iterate()
    {
        this.logicAlphaOnOff.visual.alpha = 1f;
        var fx = EffectScaleBackTo1.addToActor(this, 1.2f, 1.2f);
        fx.ease = 0.2f;
        if ((this.iterations >= this.maxIterations))
        {
            return;
        }
        // metaTriangle is the last triangle processed in the previous step, or the base on the
        // first call, so its inner triangle is drawn again here before processAll draws one for
        // every queued triangle.
        this.drawInvert(this.metaTriangle);
        // The queue is copied and replaced first because expand pushes children onto
        // triangleToProcess; they wait for the next step instead of joining this one.
        var toProcess = this.triangleToProcess.slice();
        this.triangleToProcess = new VectorFlash<MetaTriangle>();
        this.processAll(toProcess);
        this.iterations++;
    }

    public void startForBoss2Outro()
    {
        this.logicRotate.enabled = false;
        this.autoDestroyOnOutro = false;
        this.renderComponent.animView.rotation = 90f;
        EffectFadeOut.addToActor(this, 10, 16777215u);
    }

    private void processAll(VectorFlash<MetaTriangle> toProcess)
    {
        for (var i = 0; (i < toProcess.length); i++)
        {
            // expand reads this field rather than a parameter, so processAll leaves it pointing at
            // the last triangle of the batch.
            this.metaTriangle = toProcess[i];
            this.drawInvert(this.metaTriangle);
            this.expand();
        }
    }

    private void expand()
    {
        MetaTriangle t1 = this.metaTriangle.createT1();
        MetaTriangle t2 = this.metaTriangle.createT2();
        MetaTriangle m3 = this.metaTriangle.createT3();
        this.triangleToProcess.push(t1);
        this.triangleToProcess.push(t2);
        this.triangleToProcess.push(m3);
    }

    private void drawTriangle(MetaTriangle m)
    {
        this.drawLine(m.p1, m.p2);
        this.drawLine(m.p2, m.p3);
        this.drawLine(m.p3, m.p1);
    }

    private void drawInvert(MetaTriangle pTriangle)
    {
        MetaTriangle m1 = pTriangle.createInsideTriangle();
        this.drawTriangle(m1);
    }

    public void receiveMessage(string str)
    {
        var str_prim = str;
        if (str_prim == "iterate")
        {
            this.iterate();
            this.createFxBump();
            return;
        }
    }

    private void createFxBump()
    {
        var fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_OUTRO_BEAT_BLUE_ANIM, this.px, this.py);
        fx.renderComponent.animView.rotation = (this.renderComponent.animView.rotation - 90f);
    }

    private void drawLine(Point p1, Point p2)
    {
        // Segments with a squared length of 10 or less, about 3.2 units or shorter, add no line
        // component.
        if ((MyMath.distSquaredPoint(p1, p2) <= 10f))
        {
            return;
        }
        LogicLineToFractal logic = new LogicLineToFractal(p1, p2);
        this.addComponent(logic);
    }
}
