/*
 * Lays out a trail of pooled square particles by walking a cursor from the spawn's position,
 * stepping 1.1 times distBetweenDot along rotation and then turning rotation by rotationSpeed, so
 * the path can curve. createAllSquares runs the whole walk at start, creating each square at once
 * or scheduling it at an accumulated delay, and stops at limit squares or when the cursor leaves
 * the screen. Each square gets an EffectRotate offset of width across its heading, with rotX and
 * rotY values that grow with its index. The spawn schedules its own destruction at the last
 * square's time.
 */
using Assets.src.com.galdetra.effect;
public class FxDNALine : Spawn
{
    public int numSquare;
    public float rotation;
    public float rotationSpeed;
    public float delay;
    public bool reversed;
    public bool isFullPowerParticle;
    public VectorFlash<FxDNALineParticle> allSquares = new VectorFlash<FxDNALineParticle>();
    public float size = 40f;
    public float distBetweenDot = 40f;
    public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_PRE_PARADISE_1_ANIM;
    public int limit = 100;
    public float widthSpeed = 20f;
    public float width = 20f;
    public FxDNALine() : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
    }

    public override void start()
    {
        base.start();
        this.createAllSquares();
    }

    private void createAllSquares()
    {
        // time gains one delay per square, so square i appears at (i + 1) times delay, e.g. delay
        // 50 puts the first three at 50, 100 and 150.
        var time = 0f;
        for (var i = 0; (i < this.limit); i++)
        {
            time += this.delay;
            // With a zero or negative delay every square is created right away, and the destroy
            // callback is scheduled at that same non-positive time.
            if ((time <= 0f))
            {
                this.createSquareBasedOnPosition();
            }
            else
            {
                // The cursor's px, py and rotation are passed as values before move changes them,
                // so each delayed square lands at its own point on the path.
                CallbackTimerEffect.addWaitCallbackToActor(this, new Callback<float, float, float>(this.createSquare, this.px, this.py, this.rotation), time);
            }
            this.move();
            // numSquare only rises when createSquare actually runs, so with delayed squares the
            // limit check in shouldCreateAnotherSquare does not trip during this loop and the
            // bound i < limit is what caps the count.
            if (!this.shouldCreateAnotherSquare())
            {
                break;
            }
        }
        CallbackTimerEffect.addWaitCallbackToActor(this, new Callback(this.destroy), time);
    }

    public override void setRandomPos()
    {
        this.px = CameraFlash.mainCamera.getRandomXInBounds(MyMath.randomFromMetaSpawn(this.metaSpawn, 0));
        this.py = CameraFlash.mainCamera.getRandomYInBounds(MyMath.randomFromMetaSpawn(this.metaSpawn, 0));
    }

    public override void initWithMetaspawn(MetaSpawn m)
    {
        base.initWithMetaspawn(m);
        this.size = this.metaSpawn.metaParams.getNumber(ModelParamEnum.SIZE);
        this.distBetweenDot = this.metaSpawn.metaParams.getNumberStr(ModelParamEnum.DIST_BETWEEN_DOT.key);
        this.rotationSpeed = this.metaSpawn.metaParams.getNumberStr(ModelParamEnum.WIGGLE_SPEED.key);
        this.limit = UnityEngine.Mathf.RoundToInt(this.metaSpawn.metaParams.getNumberStr(ModelParamEnum.LIMIT.key));
        this.delay = this.metaSpawn.metaParams.getNumberStr(ModelParamEnum.DELAY_BETWEEN_DOT.key);
        this.width = this.metaSpawn.metaParams.getNumberStr(ModelParamEnum.WIDTH.key);
        this.widthSpeed = this.metaSpawn.metaParams.getNumberStr(ModelParamEnum.WIDTH_SPEED.key);
        if ((this.limit <= 0))
        {
            this.limit = 100;
        }
        var chose = m.metaParams.getMetaParam(ModelParamEnum.CUSTOM_CHOICE);
        var anim = ModelFlashAnimationEnum.getFromId(chose.getSimpleValue());
        if ((anim.isNull == false))
        {
            this.modelAnim = anim;
        }
        this.rotation = this.metaSpawn.metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);
        if ((this.size < 10f))
        {
            this.size = 10f;
        }
        this.refresh();
    }

    private void checkRotationV()
    {
        this.rotation += this.rotationSpeed;
        if ((this.rotation >= 360f))
        {
            this.rotation -= 360f;
        }
        if ((this.rotation < 0f))
        {
            this.rotation += 360f;
        }
    }

    private void createSquare(float x, float y, float rot)
    {
        var mc = FxDNALineParticle.create();
        mc.isFullPowerParticle = this.isFullPowerParticle;
        mc.px = x;
        mc.py = y;
        mc.renderComponent.setAnim(this.modelAnim);
        mc.renderComponent.animView.rotation = rot;
        mc.AddCallbacks();
        mc.size = this.size;
        mc.InitCol();
        mc.warningTime = this.metaSpawn.getTimeline().warningAsNumber();
        mc.outroTime = this.metaSpawn.getTimeline().outroAsNumber();
        mc.refresh();
        // rotLeft is the heading turned back a quarter turn, e.g. 30 gives -60, wrapped to 300;
        // its cos and sin scaled by width give the offset handed to EffectRotate.
        var rotLeft = (rot - 90f);
        if ((rotLeft < 0f))
        {
            rotLeft += 360f;
        }
        Point p = new Point();
        p.x = MyMath.myCos(rotLeft);
        p.y = MyMath.mySin(rotLeft);
        var e1 = EffectRotate.addToActorAdvanced(mc, (p.x * this.width), (p.y * this.width), this.widthSpeed, this.widthSpeed);

        // Both values grow by widthSpeed times 10 per square, e.g. widthSpeed 2 on the fourth
        // square (numSquare 3) gives 60 and 150; reversed adds 180 to rotX only.
        e1.rotX = (this.widthSpeed * 10 * this.numSquare);
        e1.rotY = ((this.widthSpeed * 10 * this.numSquare) + 90);
        if (this.reversed)
        {
            e1.rotX += 180f;
        }
        this.allSquares.push(mc);
        this.numSquare++;
    }

    private void createSquareBasedOnPosition()
    {
        this.createSquare(this.px, this.py, this.rotation);
    }

    private void move()
    {
        // rotation is advanced only after the step, so the first step follows ROTATION_OFFSET as
        // configured.
        this.px += (this.distBetweenDot * 1.1f * MyMath.myCos(this.rotation));
        this.py += (this.distBetweenDot * 1.1f * MyMath.mySin(this.rotation));
        this.checkRotationV();
    }

    private bool shouldCreateAnotherSquare()
    {
        // Checks the cursor, not the squares, with a margin of twice the size on each axis.
        if (LogicDestroyOutsideOfCamBounds.isOutsideOfScreen(this, (this.size * 2f), (this.size * 2f)))
        {
            return false;
        }
        if ((this.numSquare >= this.limit))
        {
            return false;
        }
        return true;
    }

    public static FxDNALine create()
    {
        FxDNALine self = new FxDNALine();
        return self;
    }
}
