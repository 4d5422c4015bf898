/// <summary>
/// Launches one beam edge from the spawn's position along rot at speed, rebounding off walls when
/// bounceOffWall is set, with a dotted-line component on the edge leaving dots distBetweenDot
/// apart. After the timeline's idle time is complete, each update pulls the edge toward the latest
/// dot by a step that grows every frame. Once that step covers the gap and is at least the edge's
/// own speed, the edge snaps onto the dot, the dot is removed and dot creation is switched off.
/// With no dots left the edge halts and fades, and when it reports destroyed this spawn destroys
/// itself.
/// </summary>
public class FxContraSkeletonDottedLine : Spawn
{
    public FxContraSkeletonBeamEdge edge1;
    public LogicCreateDottedLine logicDot;
    private ModelFlashAnimation linkAnim = ModelFlashAnimationEnum.FX_CONTRA_LINK_1_ANIM;
    private ModelFlashAnimation edgeAnim = ModelFlashAnimationEnum.FX_CONTRA_EDGE_1_ANIM;
    public float speed;
    public float rot;
    public float speedDestroy;
    public float speedDestroyEase;
    public bool bounceOffWall;
    /// <summary>
    /// Scratch vector shared by the convergence steps: it first holds the offset from the edge to
    /// the last dot, then the scaled step toward it, and the turn toward the dot is computed from
    /// that step.
    /// </summary>
    private Point lastDotPos;
    private float distBetweenDot;
    public FxContraSkeletonDottedLine() : base()
    {
        this.speed = 5f;
        this.rot = 45f;
        this.speedDestroy = 1f;
        this.speedDestroyEase = 0.5f;
        this.bounceOffWall = true;
        this.lastDotPos = new Point();
        this.distBetweenDot = 30f;
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
    }

    /// <summary>
    /// The edge is created in start, so destroying before start finds edge1 still null and skips
    /// it.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        if (this.edge1 != null)
        {
            this.edge1.destroy();
        }
    }

    public override void start()
    {
        base.start();
        this.checkToCreateEdges();
    }

    /// <summary>
    /// Called once from start; update reads edge1 and logicDot, so it relies on start having run
    /// first.
    /// </summary>
    private void checkToCreateEdges()
    {
        this.edge1 = new FxContraSkeletonBeamEdge();
        this.edge1.setPos(this.px, this.py);
        this.edge1.logicRebound.enabled = this.bounceOffWall;
        this.edge1.modelAnim = this.edgeAnim;
        // The initial velocity is the unit direction of rot scaled by speed, so its magnitude is
        // speed.
        this.edge1.physicComponent.vx = MyMath.myCos(this.rot) * this.speed;
        this.edge1.physicComponent.vy = MyMath.mySin(this.rot) * this.speed;
        this.edge1.autoRotateAnimBasedOnPhysic = true;
        this.edge1.refresh();
        this.logicDot = this.edge1.addComponent(new LogicCreateDottedLine()) as LogicCreateDottedLine;
        this.logicDot.modelAnim = this.linkAnim;
        this.logicDot.distBetweenDot = this.distBetweenDot;
    }

    public override void setRandomPos()
    {
        this.px = CameraFlash.mainCamera.boundsFOV.right;
        this.py = CameraFlash.mainCamera.startingPos.y;
    }

    public override void update()
    {
        base.update();
        this.checkToConvergeToCenter();
        this.checkToDestroy();
    }

    private void checkToDestroy()
    {
        if (!this.edge1.destroyed)
        {
            return;
        }
        this.destroy();
    }

    public override void initWithMetaspawn(MetaSpawn m)
    {
        base.initWithMetaspawn(m);
        this.speed = m.metaParams.getNumber(ModelParamEnum.SPEED);
        // SPEED_DESTROY is scaled down tenfold to become the per-frame growth of the pull step,
        // e.g. 5 gives 0.5, so from its starting value of 1 the step runs 1.5, 2, 2.5 and so on.
        this.speedDestroyEase = m.metaParams.getNumber(ModelParamEnum.SPEED_DESTROY) * 0.1f;
        this.rot = m.metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);
        this.bounceOffWall = m.metaParams.getBool(ModelParamEnum.BOUNCE_OFF_WALL);
        this.linkAnim = m.metaParams.getFlashAnimStr("linkAnim");
        this.edgeAnim = m.metaParams.getFlashAnimStr("edgeAnim");
        this.distBetweenDot = m.metaParams.getNumberStr("distance");
        // Zero or negative values fall back: distance to 10 and the step growth to 0.1, which
        // keeps the pull step increasing.
        if ((this.distBetweenDot <= 0f))
        {
            this.distBetweenDot = 10f;
        }
        if ((this.speedDestroyEase <= 0f))
        {
            this.speedDestroyEase = 0.1f;
        }
    }

    private void checkToConvergeToCenter()
    {
        if (!this.timeline.isIdleTimeComplete())
        {
            return;
        }
        if (this.logicDot.hasNoDots())
        {
            return;
        }
        this.lastDotPos.x = (this.logicDot.lastDot.px - this.edge1.px);
        this.lastDotPos.y = (this.logicDot.lastDot.py - this.edge1.py);
        var dist = this.lastDotPos.length;
        // dist is measured before this move, while speedDestroy is compared after
        // moveCloserToLastDot has grown it, so b means this frame's step was long enough to reach
        // the dot.
        this.moveCloserToLastDot();
        var b = (dist < this.speedDestroy);
        // Until the pull step is at least the edge's own velocity, the edge is still moved each
        // frame but neither snaps nor turns toward the dot.
        var isCloseToCollide = (this.speedDestroy >= this.edge1.physicComponent.getVelocitySpeed());
        if (isCloseToCollide)
        {
            if (b)
            {
                this.destroyAndPutOnLastDot();
                if (this.logicDot.hasNoDots())
                {
                    this.stopOnLastDot();
                    return;
                }
            }
            else
            {
                // Automatic rotation from physics is switched off so the animation can point along
                // the step toward the dot; lastDotPos holds that step here, not the raw offset.
                this.edge1.autoRotateAnimBasedOnPhysic = false;
                this.edge1.renderComponent.animView.rotation = MyMath.GetRotation(0f, this.lastDotPos.x, 0f, this.lastDotPos.y);
                this.edge1.renderComponent.animView.anim.rotation = this.edge1.renderComponent.animView.rotation;
            }
        }
    }

    private void stopOnLastDot()
    {
        this.edge1.physicComponent.vx = 0f;
        this.edge1.physicComponent.vy = 0f;
        this.edge1.renderComponent.animView.rotation = 0f;
        this.edge1.renderComponent.animView.anim.rotation = 0f;
        this.edge1.bounceToFadeOut();
    }

    private void destroyAndPutOnLastDot()
    {
        this.edge1.px = this.logicDot.lastDot.px;
        this.edge1.py = this.logicDot.lastDot.py;
        this.edge1.animSmallBounce();
        this.logicDot.removeLast();
        this.logicDot.enabled = false;
    }

    private void moveCloserToLastDot()
    {
        // The step grows before it is used, so the first pull is 1 plus speedDestroyEase;
        // normalize scales the offset to that length, which can pass the dot when the dot is
        // closer than the step.
        this.speedDestroy += this.speedDestroyEase;
        this.lastDotPos.x = (this.logicDot.lastDot.px - this.edge1.px);
        this.lastDotPos.y = (this.logicDot.lastDot.py - this.edge1.py);
        this.lastDotPos.normalize(this.speedDestroy);
        this.edge1.px += this.lastDotPos.x;
        this.edge1.py += this.lastDotPos.y;
    }

    public static FxContraSkeletonDottedLine create()
    {
        FxContraSkeletonDottedLine self = new FxContraSkeletonDottedLine();
        return self;
    }
}
