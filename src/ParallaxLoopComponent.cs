using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class ParallaxLoopComponent : ActorComponent
{

    private VectorFlash<FlashAnimationView> _animViews;
    public float padding;
    public DisplayObjectContainer parentVisual;
    public float widthPerPart = 600;
    /// <summary>
    /// Defaults to the game width; checkToCoverWidth creates enough parts to span it plus one spare
    /// part.
    /// </summary>
    public float widthToCover = ResolutionManager.getGameWidth();
    public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.NULL;
    public float speed = 1;
    public int minY = -99999999;
    public int maxY = 99999999;
    public Point visualOffset = new Point();

    public ParallaxLoopComponent(DisplayObjectContainer pParentVisual)
    {
        this.parentVisual = pParentVisual;

        _animViews = new VectorFlash<FlashAnimationView>();
        // Overrides the field's default of 1, so a new component scrolls at 0.75 of the camera's
        // movement.
        this.speed = 0.75f;
    }

    /// <summary>
    /// Adds any missing parts, then sets every part's animation and parent and lines the parts up
    /// from the actor's position, widthPerPart apart.
    /// </summary>
    public override void refresh()
    {
        base.refresh();

        checkToCoverWidth();

        for (int i = 0; i < this._animViews.length; i++)
        {
            FlashAnimationView lAnim = this._animViews[i];
            lAnim.x = actor.px + i * widthPerPart;
            lAnim.y = actor.py;
            lAnim.setAnim(modelAnim);
            lAnim.addChildOnNewParent(parentVisual);
            lAnim.refresh();
        }
    }

    public void scale(float x, float y)
    {
        base.refresh();

        for (int i = 0; i < this._animViews.length; i++)
        {
            FlashAnimationView lAnim = this._animViews[i];
            lAnim.scaleX = x;
            lAnim.scaleY = y;
            lAnim.refresh();
        }
    }

    /// <summary>
    /// Does nothing while no animation model is set; otherwise turns on bitmap caching for every
    /// part.
    /// </summary>
    public void setAsBmp()
    {
        if (modelAnim.isNull)
        {
            return;
        }
        for (int i = 0; i < this._animViews.length; i++)
        {
            FlashAnimationView lAnim = this._animViews[i];
            lAnim.anim.cacheAsBitmap = true;
        }
    }

    /// <summary>
    /// Turns on bitmap caching for each part before tinting it; skipped while no animation model is
    /// set.
    /// </summary>
    public void setColor(int r, int g, int b, float prct)
    {
        if (modelAnim.isNull)
        {
            return;
        }
        for (int i = 0; i < this._animViews.length; i++)
        {
            FlashAnimationView lAnim = this._animViews[i];
            lAnim.anim.cacheAsBitmap = true;
            Utils.setColorUnity255(lAnim.anim, r, g, b, prct);
        }
    }

    public override void update()
    {
        base.update();
        float lCamWidth = CameraFlash.mainCamera.boundsFOV.width;
        float lCamHeight = CameraFlash.mainCamera.boundsFOV.height;

        // Camera offset from the actor scaled by speed, shifted by half the view so it is measured
        // from the view's left and top edges, plus visualOffset.
        float xx = ((CameraFlash.mainCamera.px) - actor.px) * speed - (lCamWidth * 0.5f) + this.visualOffset.x;
        float yy = ((CameraFlash.mainCamera.py) - actor.py) * speed - (lCamHeight * 0.5f) - this.visualOffset.y;

        // C# % keeps the sign of the dividend, so this lies between -widthPerPart and
        // widthPerPart; with widthPerPart 600, xx 700 gives -100 and xx -700 gives 100, moved
        // below to -500.
        float newX = -(xx % widthPerPart);
        float newY = -yy;

        // Keeps the first part starting at or left of the view edge, so the strip never leaves a
        // gap on the left.
        if (newX > 0)
        {
            newX -= widthPerPart;
        }

        for (int i = 0; i < this._animViews.length; i++)
        {
            FlashAnimationView lAnim = this._animViews[i];
            lAnim.x = newX + CameraFlash.mainCamera.boundsFOV.x;
            // Vertical position follows the camera but is clamped between minY and maxY.
            lAnim.y = MathFlash.min(this.maxY, MathFlash.max(this.minY, newY + CameraFlash.mainCamera.boundsFOV.y));
            lAnim.update();

            // Each following part starts one part width plus padding to the right of the one
            // before.
            newX += widthPerPart + padding;
        }
    }

    /// <summary>
    /// Requires widthPerPart above zero, since the loop only ends when parts times widthPerPart
    /// reaches widthToCover plus widthPerPart: with 1920 and 600 it stops at 5 parts (3000).
    /// </summary>
    private void checkToCoverWidth()
    {
        float lCurrent = (_animViews.Length * widthPerPart);

        while (lCurrent < widthToCover + widthPerPart)
        {
            FlashAnimationView lNewView = new FlashAnimationView(this.parentVisual);

            _animViews.push(lNewView);
            lCurrent = (_animViews.Length * widthPerPart);
        }
    }

    public override void destroy()
    {
        base.destroy();
        destroyAnimViews();
    }
    private void destroyAnimViews()
    {
        // Removes parts from the front and destroys each until the list is empty.
        while (_animViews.Length > 0)
        {
            FlashAnimationView lRemovedView = _animViews.shift();
            lRemovedView.destroy();
        }
    }

    /// <summary>
    /// widthPerPart and modelAnim are set before refresh, so the part count and animations use the
    /// values given here.
    /// </summary>
    public static ParallaxLoopComponent addToActor(Actor actor, float widthPerPart, DisplayObjectContainer parentVisual, ModelFlashAnimation animId)
    {
        ParallaxLoopComponent lInst = new ParallaxLoopComponent(parentVisual);
        actor.addComponent(lInst);
        lInst.widthPerPart = widthPerPart;
        lInst.modelAnim = animId;
        lInst.refresh();

        return lInst;
    }
}
