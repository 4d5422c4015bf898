/*
 * Fills the screen with a grid of tinted square effects and hands them to an explode component
 * that animates them from a chosen origin. The constructor registers the actor with the scene's
 * effect manager and stores the origin and the tint. start sizes the grid from the game resolution
 * and builds one frozen effect per cell around the actor's px and py. It then creates the
 * LogicConstructionExplode component. Because logicExplode is created inside start, it stays null
 * until start has run, and the radius speeds are copied into it only at that moment.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxConstructionSquareWallAnim : Actor
{
    private uint color;
    public LogicConstructionExplode logicExplode;
    /// <summary>
    /// Overwritten in start by the computed column and row counts, so 13 and 10 only hold before
    /// start.
    /// </summary>
    public int width = 13;
    public int height = 10;
    public int widthPerSquare = 50;
    public int heightPerSquare = 50;

    private VectorFlash<GameEffect> allSquares = new VectorFlash<GameEffect>();
    private Point explodeFrom = new Point();
    /// <summary>
    /// Extra pixels added to the grid's width and height. Half of it is subtracted from the first
    /// cell's position, so the grid overhangs each edge by offset / 2.
    /// </summary>
    public int offset = 400;
    /// <summary>
    /// Copied into the explode component in explodeFromPosition. Changing these after start has no
    /// effect on the running animation; set logicExplode's fields instead.
    /// </summary>
    public float radiusSpeed = 15f;
    public float radiusSpeedSpeed = 0.05f;

    public FxConstructionSquareWallAnim(float pX, float pY, uint pColor)
    {
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        explodeFrom.x = pX;
        explodeFrom.y = pY;
        color = pColor;
    }



    public override void start()
    {
        base.start();
        // Example: a 1600-wide game with offset 400 and 50-pixel cells gives (1600 + 400) / 50 =
        // 40 columns. The height adds a further 500, so a 900-high game gives (900 + 400 + 500) /
        // 50 = 36 rows.
        width = (int)MathFlash.ceil((float)((ResolutionManager.getGameWidth() + offset) / widthPerSquare));
        height = (int)MathFlash.ceil((float)((ResolutionManager.getGameHeight() + offset + 500) / heightPerSquare));
        int _x = 0;
        float _y = 0f;
        for (int i = 0; i < height; i++)
        {
            // Cell centres: with offset 400 and 50-pixel cells, row 0 sits at py + 25 - 200 = py -
            // 175, and each following row is 50 lower.
            _y = py + i * heightPerSquare + heightPerSquare * 0.5f - offset * 0.5f;
            for (int j = 0; j < width; j++)
            {
                _x = (int)(px + j * widthPerSquare + widthPerSquare * 0.5 - offset * 0.5);
                GameEffect _square = buildSquare(_x, _y);
                allSquares.push(_square);
            }
        }
        // Must come after the loop, because the component is given the filled allSquares list.
        explodeFromPosition();
    }

    public override void destroy()
    {
        base.destroy();
        allSquares = null;
    }

    private void explodeFromPosition()
    {
        logicExplode = new LogicConstructionExplode(allSquares, explodeFrom);
        logicExplode.radiusSpeed = radiusSpeed;
        logicExplode.radiusSpeedSpeed = radiusSpeedSpeed;
        addComponent(logicExplode);
    }

    private GameEffect buildSquare(float x, float y)
    {
        // Each square is created on frame 1 and stopped there, then scaled by widthPerSquare /
        // 100, so 50 gives 0.5. It is tinted both on the root clip and on the first child of its
        // 'squareMc' clip.
        GameEffect _square = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_SQUARE_CONSTRUCTION_ANIM_ANIM, x, y);
        _square.renderComponent.animView.gotoAndStop(1);
        _square.renderComponent.animView.setScale(widthPerSquare / 100f);
        _square.renderComponent.animView.fps = 30f;
        Utils.setColorUnity(_square.renderComponent.animView.anim, color);
        MovieClip _mc = (_square.renderComponent.animView.anim.getChildByName("squareMc") as MovieClip);
        Utils.setColorUnity(_mc.getChildAt(0), color);
        return _square;
    }
    /// <summary>
    /// Overload for the square construction animation.
    /// </summary>
    public static int getIdSpriteInCollection()
    {
        return getIdSpriteInCollection(ModelFlashAnimationEnum.FX_SQUARE_CONSTRUCTION_ANIM_ANIM);
    }
    /// <summary>
    /// Looks up the animation's metadata and returns the sprite-collection index of the first shape
    /// found recursively. It returns 0 when the entry is not a movie clip, when no shape is found,
    /// when the found object is not a shape, or when the index is negative, so 0 is both a valid
    /// index and the failure value.
    /// </summary>
    public static int getIdSpriteInCollection(ModelFlashAnimation modelAnim)
    {
        ModelFla _modelFla = modelAnim.modelFla;
        MetaFla _metaFla = EldemexFlashManager.instance.metaFlaGroup.getMetaFlaFromModel(_modelFla);
        MetaDisplayObject _meta = _metaFla.modelFlaAsset.getMetaDisplayObject(modelAnim.id);
        MetaMovieClip _metaAnim = _meta as MetaMovieClip;
        if (_metaAnim == null)
            return 0;
        MetaDisplayObject _shapeObjectMeta = _metaAnim.findFirstShapeObjectRecur();
        if (_shapeObjectMeta == null)
            return 0;
        if (!_shapeObjectMeta.isShape())
            return 0;
        if (_shapeObjectMeta.shapeObjectInfo.idInSpriteCollection < 0)
            return 0;
        return _shapeObjectMeta.shapeObjectInfo.idInSpriteCollection;
    }

}
