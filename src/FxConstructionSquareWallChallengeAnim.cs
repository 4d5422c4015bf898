/*
 * Builds the challenge-end construction wall: a screen-covering grid of hidden, tinted UI effects
 * using whichever animation model the caller passes, driven by a LogicConstructionExplodeChallenge
 * component. The constructor registers the actor with the scene's effect manager and stores the
 * origin, tint and model. start computes the grid the same way as the forward square wall and then
 * attaches the component, which is reachable through logicExplode only after start. The static
 * lookup returns the sprite-collection index for a given model, with the same zero fallbacks as
 * the square wall's version.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxConstructionSquareWallChallengeAnim : Actor
{
    private uint color;
    public LogicConstructionExplodeChallenge logicExplode;
    /// <summary>
    /// Chosen per player by FxConstructionWallAnim.createWallFxEndChallenge and used for every
    /// square in the grid.
    /// </summary>
    public ModelFlashAnimation modelAnim;
    public int width = 13;
    public int height = 10;
    public int widthPerSquare = 50;
    public int heightPerSquare = 50;
    public VectorFlash<UIEffect> allSquares = new VectorFlash<UIEffect>();
    private Point explodeFrom = new Point();
    public int offset = 400;

    public FxConstructionSquareWallChallengeAnim(float pX, float pY, uint pColor, ModelFlashAnimation pModelAnim)
    {
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        modelAnim = pModelAnim;
        explodeFrom.x = pX;
        explodeFrom.y = pY;
        color = pColor;
    }



    public override void start()
    {
        base.start();
        // Example: (1600 + 400) / 50 gives 40 columns and (900 + 400 + 500) / 50 gives 36 rows, so
        // 1440 squares are built.
        width = (int)MathFlash.ceil((float)((ResolutionManager.getGameWidth() + offset) / widthPerSquare));
        height = (int)MathFlash.ceil((float)((ResolutionManager.getGameHeight() + offset + 500) / heightPerSquare));
        int _x = 0;
        float _y = 0f;
        for (int i = 0; i < height; i++)
        {
            _y = py + i * heightPerSquare + heightPerSquare * 0.5f - offset * 0.5f;
            for (int j = 0; j < width; j++)
            {
                // x is truncated to int here, while y stays float until buildSquare truncates it.
                _x = (int)(px + j * widthPerSquare + widthPerSquare * 0.5 - offset * 0.5);
                UIEffect _square = buildSquare(_x, _y);
                allSquares.push(_square);
            }
        }
        explodeFromPosition();
    }

    private void explodeFromPosition()
    {
        logicExplode = new LogicConstructionExplodeChallenge(allSquares, explodeFrom);
        addComponent(logicExplode);
    }

    private UIEffect buildSquare(float x, float y)
    {
        UIEffect _square = UIEffect.createStaticUiFx(modelAnim, (int)x, (int)y);
        // Unlike the other walls, these squares are kept alive when their animation ends and start
        // hidden, and no fps is set here.
        _square.autoDestroyOnEnd = false;
        _square.renderComponent.animView.gotoAndStop(1);
        _square.renderComponent.animView.setScale(widthPerSquare / 100f);
        _square.renderComponent.animView.anim.visible = false;
        Utils.setColorUnity(_square.renderComponent.animView.anim, color);

        MovieClip _mc = (_square.renderComponent.animView.anim.getChildByName("squareMc") as MovieClip);
        Utils.setColorUnity(_mc.getChildAt(0), color);
        return _square;
    }

    /// <summary>
    /// Same lookup as FxConstructionSquareWallAnim.getIdSpriteInCollection: 0 is returned both for
    /// a real index 0 and whenever the model has no usable shape.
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
