/*
 * Triangle version of the forward construction wall: fills the screen with tinted triangle effects
 * in the front effect layer and animates them outward with LogicConstructionExplode from the
 * stored origin. Layout matches the square wall, but the cell sizes are floats, so the column and
 * row divisions keep their fractions before being rounded up. The explode component is not kept in
 * a field, so its speeds can only be tuned through radiusSpeed and radiusSpeedSpeed before start
 * runs.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxConstructionTriangleWallAnim : Actor
{
    private uint color;
    public float width = 13f;
    public float height = 10f;
    public float widthPerSquare = 50f;
    public float heightPerSquare = 50f;
    private VectorFlash<GameEffect> allSquares = new VectorFlash<GameEffect>();
    private Point explodeFrom = new Point();
    public int offset = 400;
    public float radiusSpeed = 15f;
    public float radiusSpeedSpeed = 0.05f;

    /// <summary>
    /// Read by buildTriangle for every cell; being public, it can be replaced before start.
    /// </summary>
    public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.FX_TRIANGLE_CONSTRUCTION_ANIM_ANIM;

    public FxConstructionTriangleWallAnim(float pX, float pY, uint pColor)
    {
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        explodeFrom.x = pX;
        explodeFrom.y = pY;
        color = pColor;
    }



    public override void start()
    {
        base.start();
        // Float division followed by ceil: a 1920-wide game gives (1920 + 400) / 50 = 46.4, which
        // is rounded up to 47 columns.
        width = MathFlash.ceil((ResolutionManager.getGameWidth() + offset) / widthPerSquare);
        height = MathFlash.ceil((ResolutionManager.getGameHeight() + offset + 500) / heightPerSquare);
        float _x = 0f;
        float _y = 0f;
        for (int i = 0; i < height; i++)
        {
            _y = py + i * heightPerSquare + heightPerSquare * 0.5f - offset * 0.5f;
            for (int j = 0; j < width; j++)
            {
                _x = px + j * widthPerSquare + widthPerSquare * 0.5f - offset * 0.5f;
                GameEffect _square = buildTriangle(_x, _y);
                allSquares.push(_square);
            }
        }
        explodeFromPosition();
    }

    public override void destroy()
    {
        base.destroy();
        allSquares = null;
    }

    private void explodeFromPosition()
    {
        LogicConstructionExplode _logic = new LogicConstructionExplode(allSquares, explodeFrom);
        _logic.radiusSpeed = radiusSpeed;
        _logic.radiusSpeedSpeed = radiusSpeedSpeed;
        addComponent(_logic);
    }

    /// <summary>
    /// Tints are applied in order and stop at the first missing child. Without 'squareMc', only the
    /// root is tinted. Without 'square2', the root and the first child of 'squareMc' are tinted but
    /// 'square2' is not.
    /// </summary>
    private GameEffect buildTriangle(float x, float y)
    {
        GameEffect _square = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, modelAnim, (int)x, (int)y);
        _square.renderComponent.animView.gotoAndStop(1);
        _square.renderComponent.animView.setScale(widthPerSquare / 100f);
        _square.renderComponent.animView.fps = 30f;
        Utils.setColorUnity(_square.renderComponent.animView.anim, color);
        MovieClip _mc = (_square.renderComponent.animView.anim.getChildByName("squareMc") as MovieClip);
        if (_mc == null)
            return _square;
        Utils.setColorUnity(_mc.getChildAt(0), color);
        MovieClip _mc2 = (_square.renderComponent.animView.anim.getChildByName("square2") as MovieClip);
        if (_mc2 == null)
            return _square;
        Utils.setColorUnity(_mc2, color);
        return _square;
    }
}
