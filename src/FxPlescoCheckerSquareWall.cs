/*
 * Grows a wall of square effects that gets two squares wider at each step as it travels.
 * initWithMetaspawn sets it up the same way as the single checker trail: BPM to delay, optional
 * edge start, grid snap. Each nextSquare raises numSquare, spawns a row of 2*numSquare-1 squares
 * centred on the current position and spread across the travel direction, then steps one square
 * along modelSide and waits on a music timer, or destroys itself once off screen. iterateQuick
 * cancels the pending timer and steps at once. iterateNoCreate advances count and position without
 * spawning, so a caller can start the wall further out and wider.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class FxPlescoCheckerSquareWall : Spawn
{

    public int numSquare;
    public float startingX;
    public float startingY;
    /// <summary>
    /// The latest wait timer from nextSquare; iterateQuick destroys it so a manual step does not
    /// also leave the timed step pending.
    /// </summary>
    TimerBasedOnMusic timer;
    public VectorFlash<FxSquareAppearPreParadise> allSquares = new VectorFlash<FxSquareAppearPreParadise>();
    public float size = 40;

    public ModelSide modelSide = ModelSideEnum.UP;
    public ModelSide modelSideStart = ModelSideEnum.UP;
    public float delay = 0;
    public FxPlescoCheckerSquareWall()
        : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
    }

    override public void start()
    {
        base.start();
        startingX = px;
        startingY = py;
        modelSideStart = modelSide;
        nextSquare();
    }

    override public void setRandomPos()
    {
        px = CameraFlash.mainCamera.getRandomXInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
        py = CameraFlash.mainCamera.getRandomYInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));

    }

    public void iterateNoCreate(int count)
    {
        // With count 4 and size 40, the wall moves 160 along its side and numSquare becomes 4, so
        // the next nextSquare builds a 9-square row.
        for (int i = 0; i < count; i++)
        {
            numSquare++;
            move();
        }

    }
    public void iterateQuick()
    {
        if (timer != null)
        {
            timer.destroyAndRemoveFromActor();
        }
        nextSquare();
    }
    override public void initWithMetaspawn(MetaSpawn m)
    {
        base.initWithMetaspawn(m);
        size = metaSpawn.metaParams.getNumber(ModelParamEnum.SIZE);
        var bpm = metaSpawn.metaParams.getNumber(ModelParamEnum.BPM);
        var startsFromEdge = metaSpawn.metaParams.getMetaParamStr("startFromEdge").getSimpleValueAsBool();
        var freq = bpm / 60f;
        if (freq <= 0)
        {
            freq = 1;
        }
        // 120 BPM gives delay 500, zero or negative BPM gives delay 1000, and size and delay are
        // both held to at least 10.
        delay = (1000 / freq);
        modelSide = metaSpawn.metaParams.getSide();
        if (size < 10)
        {
            size = 10;
        }
        if (this.delay < 10)
        {
            delay = 10;
        }
        if (modelSide.hasToPickRandomSide == true)
        {
            modelSide = ModelSideEnum.pickRandomSide(MyMath.randomFromMetaSpawn(metaSpawn, 0));
            startsFromEdge = true;
        }
        if (startsFromEdge == true)
        {
            modelSide.getOpposite().setToCamEdgeWithOffset(this, 0);
            if (modelSide.id == ModelSideEnum.LEFT.id)
            {
                px += size;
            }
            if (modelSide.id == ModelSideEnum.UP.id)
            {
                py += size;
            }
        }
        // Snaps to the size grid, so py 95 with size 40 becomes 80.
        px = MathFlash.floor(px / size) * size;
        py = MathFlash.floor(py / size) * size;
        modelSideStart = modelSide;
        refresh();

    }
    void nextSquare()
    {
        numSquare++;
        createSquare(px, py);
        // Pairs sit at plus and minus size*i across the travel axis: a vertical side spreads them
        // along X, and other sides spread them along Y. numSquare 3 with size 40 puts squares at
        // offsets 0, ±40 and ±80.
        for (int i = 1; i < numSquare; i++)
        {
            if (modelSide.isVertical == true)
            {
                createSquare(px + size * i, py);
                createSquare(px - size * i, py);
            }
            else
            {
                createSquare(px, py + size * i);
                createSquare(px, py - size * i);
            }
        }


        if (shouldCreateAnotherSquare() == true)
        {
            move();
            timer = TimerBasedOnMusic.addWaitCallbackToActor(this, new Callback(nextSquare), delay);
        }
        else
        {
            destroy();
        }
    }

    void createSquare(float x, float y)
    {
        var fx = FxSquareAppearPreParadise.create();
        var timelineWarning = metaSpawn.metaParams.getTimeline().warningAsNumber();
        var timelineOutro = metaSpawn.metaParams.getTimeline().outroAsNumber();
        // Scheduled one warning length past the current jukebox position, with this wall's warning
        // and outro copied across.
        var meta = MetaSpawn.createInTime(ModelSpawnEnum.FX_SQUARE_APPEAR_STAY_PREPARADISE, timeline.getJukeboxPosition() + timelineWarning);
        meta.getTimeline().setWarning(timelineWarning);
        meta.getTimeline().setOutro(timelineOutro);

        fx.initWithMetaspawn(meta);

        fx.px = x;
        fx.py = y;
        if (isBiggerSquare() == true)
        {
            fx.renderComponent.animView.setAnim(ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_PRE_PARADISE_2_ANIM);
        }
        fx.size = size;
        fx.refresh();
        allSquares.push(fx);
    }

    bool isBiggerSquare()
    {
        return size >= 40;
    }

    public override void receiveMessage(string str)
    {
        switch (str)
        {
            case "turn":
                // Toggles travel between the start side and the side clockwise from it; move reads
                // modelSide, so the next step follows the new side.
                if (modelSide.isEquals(modelSideStart) == true)
                {
                    modelSide = modelSideStart.getNextClockWise();
                }
                else
                {
                    modelSide = modelSideStart;
                }
                startingX = px;
                startingY = py;
                break;

        }
    }
    void move()
    {
        if (modelSide.isVertical == true)
        {
            // Only one axis moves per step: vertical sides step Y by size times the sine of the
            // side angle, and other sides step X by size times the cosine.
            py += size * MyMath.mySin(modelSide.getAngle());
        }
        else
        {
            px += size * MyMath.myCos(modelSide.getAngle());
        }
    }

    bool shouldCreateAnotherSquare()
    {
        if (LogicDestroyOutsideOfCamBounds.isOutsideOfScreen(this, size * 2, size * 2) == true)
        {
            return false;
        }
        return true;
    }

    static public FxPlescoCheckerSquareWall create()
    {
        FxPlescoCheckerSquareWall f = new FxPlescoCheckerSquareWall();
        return f;
    }
}
