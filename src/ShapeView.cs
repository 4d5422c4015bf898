/*
 * Lets a player browse body shapes on metaPlayerInfoCopy, a new MetaPlayerInfo built from theirs.
 * NextShape and PrevShape step that copy and call refresh, which redraws the selected frame, lock
 * state, shape frame and counter. The constructor tints the shape with the player colour and
 * centres its container, and destroy puts the container back where it was.
 */
using UnityEngine;
using Rewired;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class ShapeView : ViewBase
{
    FlashAnimationView shape;
    /// <summary>
    /// Container position before centring, kept so destroy can restore it.
    /// </summary>
    Point pShapePos;

  public    MetaPlayerInfo metaPlayerInfoCopy;
    MetaPlayer metaPlayer;
    public bool selected;
    public bool isShapeLocked;
    
    public ShapeView(Actor pActor, DisplayObject pVisual, MetaPlayer pMetaPlayer) : base(pActor, pVisual) 
    {
		this.metaPlayer = pMetaPlayer;

        // initialize shape
        shape = new FlashAnimationView(ShapeContainer);
        shape.setAnim(ModelFlashAnimationEnum.HERO_SHAPE);
        // Saved before the offset below, since the centring moves the container.
        pShapePos = new Point(ShapeContainer.x, ShapeContainer.y);
        Utils.setColorUnity(shape.anim, metaPlayer.modelPlayer.color) ;
        // Shifts the container by half the animation size so the shape is centred on the old spot.
        // At (100, 50) with a 40 by 20 shape, it moves to (80, 40).
        ShapeContainer.x = pShapePos.x - shape.anim.width * 0.5f;
        ShapeContainer.y = pShapePos.y - shape.anim.height * 0.5f;

        this.metaPlayerInfoCopy = new MetaPlayerInfo(metaPlayer.metaPlayerInfo) ;
        aLeft.gotoAndStop(1);
        aRight.gotoAndStop(1);
        refresh();
    }

    public void NextShape()
    {
        metaPlayerInfoCopy.SelectNextShape();
        refresh();
    }
    public void PrevShape()
    {
        metaPlayerInfoCopy.SelectPrevShape();
        refresh();
    }

    public override void refresh()
    {
        base.refresh();
        ModelPlayerShape mShape = this.metaPlayerInfoCopy.GetShape();
        isShapeLocked = !mShape.IsUnlocked() ;
        // Frame 10 is the selected look of the card, frame 1 the normal one.
        if (selected)
        {
            visualMc.gotoAndStop(10);
        }
        else
        {
            visualMc.gotoAndStop(1);
        }

        // update shape lock state
        if (isShapeLocked)
        {
            mcLock.visible = true;
            ShapeContainer.alpha = 0.25f;
        }
        else
        {
            mcLock.visible = false;
            ShapeContainer.alpha = 1f;
        }

        shape.anim.gotoAndStop(mShape.frame);
        txt_UnlockLvl.text = "unlocked at lvl " + mShape.levelToUnlock ;
        // The counter shows the shape index against the count of all shapes, for example 3/8.
        txtCustomizationTxt.text = mShape.index + "/" + ModelPlayerShapeEnum.ALL.length;
        ShapeContainer.transform.mustUpdateConcatened = true;
    }

    public override void destroy()
    {
        // Undoes the constructor's changes to the container (position and alpha) and destroys the
        // shape animation.
        base.destroy();
        ShapeContainer.x = pShapePos.x;
        ShapeContainer.y = pShapePos.y;
        ShapeContainer.alpha = 1;
        shape.destroy();
        ShapeContainer.transform.mustUpdateConcatened = true;
    }

    public MovieClip ShapeContainer
    {
        get { return (MovieClip)visualMc.getChildByName("ShapeContainer"); }
    }
    public MovieClip mcLock
    {
        get { return (MovieClip)visualMc.getChildByName("lock"); }
    }
    public TextField txt_UnlockLvl
    {
        get { return (TextField)mcLock.getChildByName("txt_UnlockLvl"); }
    }

    public MovieClip aLeft
    {
        get { return (MovieClip)visualMc.getChildByName("aLeft"); }
    }

    public MovieClip aRight
    {
        get { return (MovieClip)visualMc.getChildByName("aRight"); }
    }

    public MovieClip mcCustomizationTxt
    {
        get { return (MovieClip)visualMc.getChildByName("mcCustomizationTxt"); }
    }
    public TextField txtCustomizationTxt
    {
        get { return (TextField)mcCustomizationTxt.getChildByName("CustomizationTxt"); }
    }
}
