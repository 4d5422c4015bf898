/*
 * Backwards triangle wall: fills the screen with randomly rotated, tinted triangle UI effects and
 * plays them with LogicConstructionExplodeBackwards from the stored origin. The actor registers
 * with the scene's effect manager. start sizes and lays out the grid from px and py, then attaches
 * the component. Unlike the backwards square wall, no end callback is attached here, so nothing in
 * this class destroys the actor.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxConstructionTriangleWallBackwardsAnim : Actor
{
    private uint color;
    public float width = 13f;
    public float height = 10f;
    public float widthPerSquare = 50f;
    public float heightPerSquare = 50f;
    public VectorFlash<UIEffect> allSquares = new VectorFlash<UIEffect>();
    private Point explodeFrom = new Point();
    public float offset = 400f;

    public FxConstructionTriangleWallBackwardsAnim(float pX, float pY, uint pColor)
    {
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        explodeFrom.x = pX;
        explodeFrom.y = pY;
        color = pColor;
    }



    public override void start()
    {
        base.start();
        width = MathFlash.ceil((ResolutionManager.getGameWidth() + offset) / widthPerSquare);
        // Unlike the other walls, the height does not include the extra 500 pixels.
        height = MathFlash.ceil((ResolutionManager.getGameHeight() + offset) / heightPerSquare);
        float _x = 0f;
        float _y = 0f;
        for (int i = 0; i < height; i++)
        {
            // The full offset is subtracted, so the grid starts offset pixels above and left of px
            // and py and ends near the far edge. For example, with a 1600 width and 40 columns,
            // the last centre is px + 1575.
            _y = py + i * heightPerSquare + heightPerSquare * 0.5f - offset;
            for (int j = 0; j < width; j++)
            {
                _x = px + j * widthPerSquare + widthPerSquare * 0.5f - offset;
                UIEffect _square = buildTriangle(_x, _y);
                // Each triangle gets its own rotation, picked between 0 and 360.
                _square.renderComponent.animView.rotation = Utils.pickNumberBetween(MathFlash.random(), 0f, 360f);
                allSquares.push(_square);
            }
        }
        explodeFromPosition();
    }

    private void explodeFromPosition()
    {
        LogicConstructionExplodeBackwards _logic = new LogicConstructionExplodeBackwards(allSquares, explodeFrom);
        addComponent(_logic);
    }

    /// <summary>
    /// Uses both the 'squareMc' and 'square2' children, and passes the float coordinates straight
    /// through.
    /// </summary>
    private UIEffect buildTriangle(float x, float y)
    {
        UIEffect _square = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_TRIANGLE_CONSTRUCTION_ANIM_ANIM, x, y);
        _square.renderComponent.animView.gotoAndStop(1);
        _square.renderComponent.animView.setScale(widthPerSquare / 100f);
        _square.renderComponent.animView.fps = 30f;
        Utils.setColorUnity(_square.renderComponent.animView.anim, color);
        MovieClip _mc = (_square.renderComponent.animView.anim.getChildByName("squareMc") as MovieClip);
        Utils.setColorUnity(_mc.getChildAt(0), color);
        MovieClip _mc2 = (_square.renderComponent.animView.anim.getChildByName("square2") as MovieClip);
        Utils.setColorUnity(_mc2, color);
        return _square;
    }
}
