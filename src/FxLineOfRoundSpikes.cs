

/// <summary>
/// Builds a line of square hazards that all move and turn together. applyParams reads the line's
/// settings and snaps the anchor to a grid. start creates the squares, either at once or on timers
/// spaced by the intro delay, stepping the anchor along the line after each one and then putting it
/// back. Each frame, updatePos places the i-th square i steps of distBetween from the anchor along
/// the current rotation, and rotationSpeed turns the whole line. The line destroys itself once
/// every square it holds is destroyed.
/// </summary>
public class FxLineOfRoundSpikes : Spawn
{

    public VectorFlash<FxSquareAppearOptimized> allSquares = new VectorFlash<FxSquareAppearOptimized>();
    public int numSquare = 0;
    public float size = 40;
    public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.ENEMY_APPEAR_SQUARE_PRE_PARADISE_1_ANIM;
    public float limit = 5;
    public float rotation;
    public float rotationSpeed;
    /// <summary>
    /// Copy of rotation taken in start before any frame has turned the line.
    /// </summary>
    private float rotationStart;
    public float delay;


    private float distBetween = 40f;
    private float direction = 0.0f;
    private float speed = 0.0f;
    private float rotItself = 0.0f;
    private bool autoRotateEach = false;
    private bool placeOnGrid = false;


    /// <summary>
    /// Anchor saved in start, because createAllSquares moves px and py as it lays out the line.
    /// </summary>
    public Point startPos = new Point();

    public bool firstIsVisible = true;
    public bool autoStopCreatingOutSideOfCAm = true;

    /// <summary>
    /// Registers with the enemy manager and adds the physics component that applyParams later gives
    /// a velocity.
    /// </summary>
    public FxLineOfRoundSpikes()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        physicComponent = PhysicComponent.addToActor(this);
    }

    public override void start()
    {
        base.start();

        startPos.x = px;
        startPos.y = py;
        rotationStart = rotation;

        // Needs startPos saved first: each pass of the loop moves px and py one step further along
        // the line.
        createAllSquares();

        // because creating height is messing up with position
       px = startPos.x;
       py = startPos.y;
    }

    private void createAllSquares()
    {
        // Time at which the next square is due. The i-th square (counting from 0) is due at
        // delay*(i+1); with delay 0.2 and limit 3 the squares come at 0.2, 0.4 and 0.6.
        float currentTime = 0f;

        for (int i = 0; i < limit; i++)
        {
            currentTime += delay;
            // A delay of zero or less builds every square at once. A positive delay hands
            // createSquare to a timer, with the position and rotation as they stand at this
            // moment.
            if (currentTime <= 0)
                createSquareBasedOnPosition();
            else
                Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallbackToActor(this, new Callback<float, float, float>(createSquare, px, py, rotation), currentTime);

            // Steps the anchor before the check, so the camera test below looks at where the next
            // square would go.
            move();

            // With a positive delay no square exists yet, so numSquare stays at 0 and the loop
            // ends on the for bound or the camera check.
            if (!shouldCreateAnotherSquare())
                break;
        }
    }

    public override void setRandomPos()
    {
        // The x and y draws both use seeded index 0.
        px = CameraFlash.mainCamera.getRandomXInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
        py = CameraFlash.mainCamera.getRandomYInBounds(MyMath.randomFromMetaSpawn(metaSpawn, 0));
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);

        this.size = metaSpawn.metaParams.getNumber(ModelParamEnum.SIZE);
        this.rotationSpeed = metaSpawn.metaParams.getNumberStr("rotationSpeed");
        this.limit = metaSpawn.metaParams.getNumberStr("num");
        // A zero or negative count falls back to five squares.
        if (limit <= 0) limit = 5;

        MetaParam customChoice = m.getMetaParam(ModelParamEnum.CUSTOM_CHOICE);
        ModelFlashAnimation anim = ModelFlashAnimationEnum.getFromId(customChoice.simpleValue);
        // The custom animation replaces the default only when the id resolves to a real animation.
        if (anim.isNull == false)
        {
            modelAnim = anim;
        }

        this.delay = metaSpawn.metaParams.getNumberStr("delayIntro");
        this.speed = metaSpawn.metaParams.getNumberStr("speed");
        this.direction = metaSpawn.metaParams.getNumberStr("direction");
        this.distBetween = metaSpawn.metaParams.getNumberStr("distBetween");
        this.rotItself = metaSpawn.metaParams.getNumberStr("rotItself");
        this.autoRotateEach = metaSpawn.metaParams.getBoolStr("autoRotateEach");
        this.placeOnGrid = metaSpawn.metaParams.getBoolStr("placeOnGrid");

        // Velocity has magnitude speed and points along direction. The physics component moves the
        // anchor, and updatePos carries every square with it.
        this.physicComponent.vx = this.speed * MyMath.myCos(direction);
        this.physicComponent.vy = this.speed * MyMath.mySin(direction);

        rotation = metaSpawn.metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);

        // Size is raised to at least 10 before the grid snap, so the grid cell is never smaller
        // than 10.
        if (size < 10)
            size = 10;

        if (placeOnGrid)
        {
            // Rounds down to the nearest multiple of size; px 95 with size 40 gives
            // floor(2.375)*40 = 80.
            this.px = MathFlash.floor(this.px / size) * size;
            this.py = MathFlash.floor(this.py / size) * size;
        }

        refresh();

    }

    private void createSquare(float x, float y, float rot)
    {
        // Sets position, animation and rotation first, then size, collision, warning and outro
        // times from the spawn timeline, and shows frame 1 before refreshing.
        FxSquareAppearOptimized square = FxSquareAppearOptimized.create();
        square.px = x;
        square.py = y;
        square.renderComponent.setAnim(modelAnim);
        square.renderComponent.animView.rotation = rot;

        square.AddCallbacks();
        square.size = size;

        square.InitCol();
        square.warningTime = metaSpawn.getTimeline().warningAsNumber();
        square.outroTime = metaSpawn.getTimeline().outroAsNumber();
        square.gotoFrame1();
        square.refresh();
        // Squares go into the list in creation order, and that index sets each square's distance
        // from the anchor in updatePos.
        allSquares.push(square);
        numSquare++;


    }

    private void createSquareBasedOnPosition()
    {
        createSquare(px, py, rotation);
    }


    private void move()
    {
        px += distBetween * MyMath.myCos(rotation);
        py += distBetween * MyMath.mySin(rotation);        
    }


    public override void update()
    {
        // Squares are placed from the current rotation before it advances, then the destroy check
        // runs, then the spin of each square is applied.
        base.update();

        updatePos();
        updateRotation();
        checkToDestroy();
        checkAllOnItself();
    }

    private void checkAllOnItself()
    {
        // In autoRotateEach mode updatePos writes each square's rotation every frame, so the extra
        // spin would be overwritten.
        if (rotItself == 0.0f) return;
        if (autoRotateEach) return;

        for (int i = 0; i < allSquares.length; i++)
        {
            FxSquareAppearOptimized square = allSquares[i];
            if (square.destroyed == true)
                continue;

            // Turns both the view and its animation by rotItself, then refreshes the view.
            square.renderComponent.animView.rotation += rotItself;
            square.renderComponent.animView.anim.rotation += rotItself;
            square.renderComponent.animView.refresh();
        }
    }

    private void checkToDestroy()
    {
        if (isAllDestroyed() == false)
            return;

        destroy();
    }

    private bool isAllDestroyed()
    {
        // An empty list counts as not destroyed, so a line whose squares are all still waiting on
        // timers stays alive.
        if (allSquares.Length <= 0)
            return false;

        for (int i = 0; i < allSquares.length; i++)
        {
            FxSquareAppearOptimized square = allSquares[i];
            if (square.destroyed == false)
                return false;
        }
        return true;

    }

    private void updateRotation()
    {
        rotation += rotationSpeed;
        // Wraps once downwards: 350 plus a speed of 15 gives 365, which becomes 5.
        if (rotation >= 360)
            rotation -= 360;
    }


    private void updatePos()
    {
        for (int i = 0; i < allSquares.length; i++)
        {
            FxSquareAppearOptimized square = allSquares[i];

            // With firstIsVisible off, the first square is parked at -1000,-1000 instead of being
            // placed on the line.
            if (i == 0 && firstIsVisible == false)
            {
                square.px = -1000f;
                square.py = -1000f;
                continue;
            }

            // Square i sits i*distBetween from the anchor; with distBetween 40, square 2 is 80
            // away along the rotation.
            square.px = px + distBetween * MyMath.myCos(rotation) * i;
            square.py = py + distBetween * MyMath.mySin(rotation) * i;

            if (autoRotateEach)
            {
                square.renderComponent.animView.rotation = rotation;
            }
        }
    }

    private bool shouldCreateAnotherSquare()
    {
        // Stops when the anchor is out of view by more than twice the size on each axis.
        if (autoStopCreatingOutSideOfCAm && LogicDestroyOutsideOfCamBounds.isOutsideOfScreen(this, size * 2f, size * 2f))
            return false;

        if (numSquare >= limit)
            return false;

		return true;
    }

    public static FxLineOfRoundSpikes create()
    {
        FxLineOfRoundSpikes p = new FxLineOfRoundSpikes();
        return p;
    }
}
