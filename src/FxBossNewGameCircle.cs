/*
 * Shows the cannon-phase big circle animation at the camera's starting position and turns its
 * drawing into gameplay squares. The animation holds two circles, circleMc1 and circleMc2, each
 * with numbered line clips and three warning clips, which are made visible on construction.
 * stopToEnd walks every child of every line of both circles and spawns a motionless, spinning
 * Square at that child's world position.
 */
using UnityEngine;

public class FxBossNewGameCircle : GameEffect
{
    /// <summary>
    /// Scratch point shared by all instances; it is reassigned by localToGlobal and getCoordInWorld
    /// on each conversion.
    /// </summary>
    static Point tempPoint = new Point();
    public FxBossNewGameCircle()
    {
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_CANON_BIG_CIRCLE_2_ANIM);
        px = CameraFlash.mainCamera.startingPos.x;
        py = CameraFlash.mainCamera.startingPos.y;
        showWarningCircle(true);
    }

    public void stopToEnd()
    {
        createSquaresBasedOnAnim();
    }

    public void createSquaresBasedOnAnim()
    {

        createSquaresBasedOnCircle(circleMc1);
        createSquaresBasedOnCircle(circleMc2);

    }

    public void createSquaresBasedOnCircle(MovieClip circleMc)
    {
        MovieClip lineMc = getCircleLine(circleMc, 0);
        int ii = 0;
        while (lineMc != null)
        {
            createSquareBasedOnLine(lineMc);
            ii++;
            lineMc = getCircleLine(circleMc, ii);
        }
    }

    public void createSquareBasedOnLine(MovieClip circleLine)
    {
        for (int i = 0; i < circleLine.numChildren; i++)
        {
            DisplayObject child = circleLine.getChildAt(i);
            createSquareBasedOnMovieClip(child);
        }

    }
    void createSquareBasedOnMovieClip(DisplayObject child)
    {

        // The child's local origin is taken to global coordinates, then to world coordinates, so
        // the square sits where the child is drawn.
        tempPoint.x = 0;
        tempPoint.y = 0;
        tempPoint = child.localToGlobal(tempPoint);
        tempPoint = CameraFlash.mainCamera.getCoordInWorld(tempPoint.x, tempPoint.y);

        Square s = Square.create();
        s.px = tempPoint.x;
        s.py = tempPoint.y;
        s.physicComponent.vx = 0;
        s.physicComponent.vy = 0;
        // Velocity is zeroed so the square stays put and only rotates at speed 5.
        s.rotSpeed = 5;
    }

    public void showWarningCircle(bool b)
    {
        // Toggles warningMc1 to warningMc3 inside both circles together.
        getWarningMc1(circleMc1).visible = b;
        getWarningMc2(circleMc1).visible = b;
        getWarningMc3(circleMc1).visible = b;
        getWarningMc1(circleMc2).visible = b;
        getWarningMc2(circleMc2).visible = b;
        getWarningMc3(circleMc2).visible = b;

    }

    public void shakeOnRipples()
    {
        // Shakes the circle animation with strength 10 and fades it with white over 50.
        EffectShakeRotateUI.addToActor(this, renderComponent.animView.anim, 10);
        EffectFadeOut.addToActor(this, 50, Utils.rgbToUint(255, 255, 255));
    }

    public MovieClip circleMc1
    {
        get
        {
            return (MovieClip)renderComponent.animView.anim.getChildByName("circleMc1");
        }
    }

    public MovieClip circleMc2
    {
        get
        {
            return (MovieClip)renderComponent.animView.anim.getChildByName("circleMc2");
        }
    }

    public DisplayObject getWarningMc1(MovieClip circleMc)
    {
        return circleMc.getChildByName("warningMc1");
    }

    public DisplayObject getWarningMc2(MovieClip circleMc)
    {
        return circleMc.getChildByName("warningMc2");
    }

    public DisplayObject getWarningMc3(MovieClip circleMc)
    {
        return circleMc.getChildByName("warningMc3");
    }

    public MovieClip getCircleLine(MovieClip circleMc, int i)
    {
        // The as cast gives null when the child is not a MovieClip, which also ends the walk in
        // createSquaresBasedOnCircle.
        return circleMc.getChildByName("circleLineMc" + i) as MovieClip;
    }
}
