/*
 * UI-layer variant of the square wall that builds the same screen-covering grid of tinted squares
 * as UI effects and plays them with LogicConstructionExplodeBackwards from the stored origin. The
 * actor registers itself with the UI manager rather than the scene's effect manager. start sizes
 * and fills the grid from px and py, then creates the component. That component's end callback
 * destroys this actor, so the wall removes itself once the animation finishes.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxConstructionSquareWallBackwardsAnim : Actor
{
    private uint color;
    public float width = 13f;
    public float height = 10f;
    public int widthPerSquare = 50;
    public int heightPerSquare = 50;
    public VectorFlash<UIEffect> allSquares = new VectorFlash<UIEffect>();
    private Point explodeFrom = new Point();
    public int offset = 400;

    public FxConstructionSquareWallBackwardsAnim(float pX, float pY, uint pColor)
    {
        UIBase.manager.add(this);
        explodeFrom.x = pX;
        explodeFrom.y = pY;
        color = pColor;
    }



    public override void start()
    {
        base.start();
        // Same sizing as the forward square wall: a 1600-wide game with offset 400 gives 40
        // columns, and the height adds an extra 500.
        width = MathFlash.ceil((float)((ResolutionManager.getGameWidth() + offset) / widthPerSquare));
        height = MathFlash.ceil((float)((ResolutionManager.getGameHeight() + offset + 500) / heightPerSquare));
        float _x = 0f;
        float _y = 0f;
        for (int i = 0; i < height; i++)
        {
            _y = py + i * heightPerSquare + heightPerSquare * 0.5f - offset * 0.5f;
            for (int j = 0; j < width; j++)
            {
                // Positions stay float here and are truncated to int only when the UI effect is
                // created in buildSquare.
                _x = px + j * widthPerSquare + widthPerSquare * 0.5f - offset * 0.5f;
                UIEffect _square = buildSquare(_x, _y);
                allSquares.push(_square);
            }
        }
        explodeFromPosition();
    }

    private void explodeFromPosition()
    {
        LogicConstructionExplodeBackwards _logic = new LogicConstructionExplodeBackwards(allSquares, explodeFrom);
        addComponent(_logic);
        // Destroys the whole wall once the backwards animation reports its end.
        _logic.onEnd.addCallback(new Callback(destroy));
    }


    private UIEffect buildSquare(float x, float y)
    {
        UIEffect _square = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SQUARE_CONSTRUCTION_ANIM_ANIM, (int)x, (int)y);
        _square.renderComponent.animView.gotoAndStop(1);
        _square.renderComponent.animView.setScale(widthPerSquare / 100f);
        _square.renderComponent.animView.fps = 30f;
        Utils.setColorUnity(_square.renderComponent.animView.anim, color);
        MovieClip _mc = (_square.renderComponent.animView.anim.getChildByName("squareMc") as MovieClip);
        Utils.setColorUnity(_mc.getChildAt(0), color);
        return _square;
    }
}
