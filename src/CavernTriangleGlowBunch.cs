/*
 * Runs a scrolling cavern sequence. On start it resets the camera to its starting position, sets a
 * black background, lays out eight CavernTriangleGlow spawns in left/right pairs down the view and
 * adds a rotation effect to the camera. Each update, the camera's vertical velocity follows an
 * eased speed tween, and any triangle that passes the bottom of the view is moved back up, so the
 * set loops. Underscore-separated messages choose triangles to animate and shoot, or change the
 * scroll speed. On destroy, the bunch destroys the triangles in listOfTriangles and removes the
 * camera rotation effect.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class CavernTriangleGlowBunch : Spawn
{
    /// <summary>
    /// Flipped by every glowRandomTriangle and glowRandomTriangleSmall call; getNextTriangleId
    /// reads it to choose an even or odd index.
    /// </summary>
    public bool hasPlayedLeft;

    public int numPlayed = 0;
    public int numReplaced = 0;

    /// <summary>
    /// Cursor shared by glowRandomTriangleSmall and glowRandomTriangle, each wrapping it to 0 at
    /// the end of its list. glowRandomTriangleSmallInPair resets it to 0 before its two picks.
    /// </summary>
    public int idSmallRandom = 0;

    public TweenNumberComponent tweenTriangleSpeed;
    public EffectRotate effectRotateOnCam;

    public VectorFlash<CavernTriangleGlow> listOfTriangles = new VectorFlash<CavernTriangleGlow>();
    /// <summary>
    /// Holds the same triangles as listOfTriangles, reordered by sortByY for paired small glows.
    /// listOfTriangles keeps creation order, where even indices are on the left and odd indices on
    /// the right.
    /// </summary>
    public VectorFlash<CavernTriangleGlow> listOfTrianglesSortedByY = new VectorFlash<CavernTriangleGlow>();

    /// <summary>
    /// Scratch points reused by drawDangerZone for each pair.
    /// </summary>
    private Point p1 = new Point();
    private Point p2 = new Point();

    public CavernTriangleGlowBunch()
    {
        // Cheat
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        // The scroll speed starts at 0 with a slow ease; speed messages set its target later.
        tweenTriangleSpeed = new TweenNumberComponent();
        tweenTriangleSpeed.gotoValue = 0;
        tweenTriangleSpeed.value = 0;
        tweenTriangleSpeed.ease = 0.01f;
        FxBackground.destroyFake3d();
    }

    public override void start()
    {
        base.start();
        CameraFlash.mainCamera.py = CameraFlash.mainCamera.startingPos.y;
        CameraFlash.mainCamera.px = CameraFlash.mainCamera.startingPos.x;
        FxBackground.setBackGroundColor(ModelBackGroundEnum.BLACK.stageColor);
        createTriangleBunch(8);

        addComponent(tweenTriangleSpeed);

        // Add Rotation
        effectRotateOnCam = EffectRotate.addToActorAdvanced(CameraFlash.mainCamera, 0, 0, 1, 1);
        
    }


    public override void destroy()
    {
        base.destroy();
        // Pops and destroys each triangle in listOfTriangles until the list is empty.
        while (listOfTriangles.Length > 0)
        {
            CavernTriangleGlow t = listOfTriangles.pop();
            t.destroy();
        }

        destroyRotateEffectCam();
    }
    private void destroyRotateEffectCam()
    {
        // The rotation effect may be missing or already destroyed; both cases return early, so it
        // is only removed and cleared once.
        if (effectRotateOnCam == null)
        {
            return;
        }
        if (effectRotateOnCam.destroyed)
        {
            return;
        }
        effectRotateOnCam.destroyAndRemoveFromActor();
        effectRotateOnCam = null;
    }

    private void createTriangleBunch(int numTriangles)
    {
        for (int i = 0; i < numTriangles; i++)
        {
            CavernTriangleGlow triangle = createTriangle();
            listOfTriangles.push(triangle);
            listOfTrianglesSortedByY.push(triangle);
        }
    }
    private CavernTriangleGlow createTriangle()
    {
        CavernTriangleGlow cavernTriangle = CavernTriangleGlow.create();

        // rotIndex steps by 4 per triangle, so each triangle reads a different seeded random
        // value. With 3 triangles already made it uses index 12, and the x offset from the view
        // edge is 50 to 70 if the value lies in 0..1.
        int rotIndex = listOfTriangles.length * 4;
        float offsetFromCamX = 50 + MyMath.randomFromMetaSpawn(metaSpawn, rotIndex) * 20;
        // Odd creation indices go on the right, so triangles 0 and 1 form the first pair, 2 and 3
        // the second, and so on.
        bool isRightSide = !(listOfTriangles.Length % 2 == 0);

        cavernTriangle.px = CameraFlash.mainCamera.boundsFOV.left + offsetFromCamX;
        // Both triangles of a pair share a row: indices 0 and 1 get floor(0)*200+180 = 180 below
        // the top, and indices 4 and 5 get 2*200+180 = 580.
        cavernTriangle.py = CameraFlash.mainCamera.boundsFOV.top + MathFlash.floor(listOfTriangles.length* 0.5f) * 200 + 180;

        if (isRightSide)
        {
            cavernTriangle.px = CameraFlash.mainCamera.boundsFOV.right - offsetFromCamX;
            // Right-side triangles are placed in from the right edge and mirrored horizontally.
            cavernTriangle.renderComponent.animView.scaleX = -1;
        }

        cavernTriangle.refresh();
        return cavernTriangle;

    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.boundsFOV.left;
        py = CameraFlash.mainCamera.boundsFOV.top;
    }

    public override void receiveMessage(string str)
    {
        base.receiveMessage(str);

        // The first part picks the action, the second is an index or keyword, and the optional
        // third a variant. For example, triangle_3_small glows triangle 3 small and shoots,
        // triangleAny_small glows a pair, and speed_4 sets the scroll target to 4.
        VectorFlash<string> splitVector = FlashUtils.mySplit(str, "_");

        string functionCallback = splitVector[0];
        string index = splitVector.Length >= 2 ? splitVector[1] : string.Empty;
        string extraArg = splitVector.Length >= 3 ? splitVector[2] : string.Empty;
        switch (functionCallback)
        {
            case "triangle":
                // The glow methods ignore an out-of-range index, because getTriangle returns null
                // for it.
                int i = FlashUtils.myParseInt(index);
                if (extraArg.ToLower() == "small")
                {
                    glowTriangleSmall(i);
                }
                else if (extraArg.ToLower() == "appear")
                {
                    glowTriangleAppear(i);
                }
                else if (extraArg.ToLower() == "appearsmall")
                {
                    glowTriangleAppearSmall(i);
                }
                else
                {
                    glowTriangle(i);
                }
                break;
            case "triangleAny":
                if (index == "small")
                {
                    glowRandomTriangleSmallInPair();
                }
                else
                {
                    glowRandomTriangle();
                }
                break;
            case "speed":
                // Reads splitVector[1] directly, so a speed message needs a second part.
                int speed = FlashUtils.myParseInt(splitVector[1]);
                tweenTriangleSpeed.gotoValue = speed;
                // Camera rotation distance is 5 per unit of speed, capped at 25: speed 3 gives 15,
                // and speed 6 gives 25.
                effectRotateOnCam.xDistance = MathFlash.min(5*speed, 25);
                // Stopping eases ten times faster than changing to a non-zero speed.
                if (speed == 0)
                {
                    tweenTriangleSpeed.ease = 0.1f;
                }
                else
                {
                    tweenTriangleSpeed.ease = 0.01f;
                }
                break;
        }
    }

    // Bunch functions 
    private void updateCavernTriangles()
    {
        for (int i = 0; i < listOfTriangles.length; i++)
        {
            updateCavernTriangle(listOfTriangles[i]);
        }
    }
    private void updateCavernTriangle(CavernTriangleGlow t)
    {
        // Once a triangle's y passes the bottom of the view, it is shifted up by the game height
        // plus 50 and jumped to the last frame of its animation.
        if (t.py > CameraFlash.mainCamera.boundsFOV.bottom)
        {
            t.py -= ResolutionManager.getGameHeight() + 50;
            t.setToLastFrame();
            numReplaced++;
        }
    }

    public override void update()
    {
        base.update();
        // The camera's vertical velocity is the negated current tween value. The danger zone is
        // refreshed after the triangles are repositioned.
        CameraFlash.mainCamera.physicComponent.vy = -tweenTriangleSpeed.value;
        updateCavernTriangles();
        DangerZone.refreshDangerZone();
    }

    private void glowRandomTriangleSmallInPair()
    {

        // Sorting puts triangles within 50 of the view top last and orders the rest by ascending
        // y. The two calls then take the first two entries, which are one row when the pair has
        // equal y.
        listOfTrianglesSortedByY.sort(sortByY);
        idSmallRandom = 0;
        glowRandomTriangleSmall();
        glowRandomTriangleSmall();

    }
    private void glowRandomTriangleSmall()
    {
        if (idSmallRandom >= listOfTrianglesSortedByY.Length)
        {
            idSmallRandom = 0;
        }

        CavernTriangleGlow t = listOfTrianglesSortedByY[idSmallRandom];
        t.animGlowSmall();
        RoundSpikes roundSpike = t.shootHorizontal();
        // Replaces the backward starting velocity set by shootHorizontal with gravX*100 toward the
        // camera's x: a gravX of 0.1 gives a vx of 10.
        roundSpike.physicComponent.vx = roundSpike.physicComponent.gravX * 100;
        hasPlayedLeft = !hasPlayedLeft;
        numPlayed++;

        idSmallRandom++;
    }
    private void glowRandomTriangle()
    {
        if (idSmallRandom >= listOfTriangles.Length)
        {
            idSmallRandom = 0;
        }

        // Picks triangles in creation order through the shared cursor, not by random choice.
        CavernTriangleGlow t = getTriangle(idSmallRandom);
        t.animGlow();
        t.shootHorizontal();
        hasPlayedLeft = !hasPlayedLeft;
        numPlayed++;

        idSmallRandom++;
    }

    private CavernTriangleGlow getNextTriangle()
    {
        return getTriangle(getNextTriangleId());
    }
    private int getNextTriangleId()
    {
        if (hasPlayedLeft)
        {
            return getRandomIdLeft();
        }
        else
        {
            return getRandomIdRight();
        }
    }
    private int getRandomIdRight()
    {
        int randomLeft = (int)(MathFlash.floor(MyMath.randomFromMetaSpawn(metaSpawn, numPlayed) * (listOfTriangles.length*0.5f)) * 2 + 1);
        return randomLeft;
    }
    private int getRandomIdLeft()
    {
        int randomLeft = (int)(MathFlash.floor(MyMath.randomFromMetaSpawn(metaSpawn, numPlayed) * (listOfTriangles.length*0.5f)) * 2);
        return randomLeft;
    }

    private void glowTriangle(int i)
    {
        CavernTriangleGlow t = getTriangle(i);
        if (t == null)
        {
            return;
        }

        t.animGlow();
        t.shootHorizontal();
    }
    private void glowTriangleAppear(int i)
    {
        CavernTriangleGlow t = getTriangle(i);
        if (t == null)
        {
            return;
        }

        t.animAppear();
    }
    private void glowTriangleAppearSmall(int i)
    {
        CavernTriangleGlow t = getTriangle(i);
        if (t == null)
        {
            return;
        }

        t.animAppearSmall();
    }
    private void glowTriangleSmall(int i)
    {
        CavernTriangleGlow t = getTriangle(i);
        if (t == null)
        {
            return;
        }

        t.animGlowSmall();
        t.shootHorizontal();
    }

    private int sortByY(CavernTriangleGlow a, CavernTriangleGlow b)
    {
        
        // Triangles within 50 of the view top sort after all others; otherwise the order is by
        // ascending y, with equal y returning 0.
        bool aNearTop = a.py < CameraFlash.mainCamera.boundsFOV.top + 50;
        bool bNearTop = b.py < CameraFlash.mainCamera.boundsFOV.top + 50;
        if (aNearTop != bNearTop)
        {
            return aNearTop ? 1 : -1;
        }
        if (a.py < b.py)
        {
            return -1;
        }
        if (a.py > b.py)
        {
            return 1;
        }
        return 0;
    }
    private CavernTriangleGlow getTriangle(int i)
    {
        if (i < 0)
        {
            return null;
        }
        if (i >= listOfTriangles.Length)
        {
            return null;
        }
        return listOfTriangles[i];
    }

    public static CavernTriangleGlowBunch create()
    {
        return new CavernTriangleGlowBunch();
    }
    public override void drawDangerZone(DangerZone dangerZone)
    {
        base.drawDangerZone(dangerZone);

        // Walks the pairs 0/1, 2/3 and so on, drawing a line between the two triangles of each
        // row. It returns at the first pair that is invisible or not level, so later pairs are not
        // drawn.
        for (int i = 0; i < listOfTriangles.length; i += 2)
        {
            CavernTriangleGlow t1 = getTriangle(i);
            CavernTriangleGlow t2 = getTriangle(i + 1);

            if (t1.isInvisible())
            {
                return;
            }
            if (t2.isInvisible())
            {
                return;
            }
            if (t1.py != t2.py)
            {
                return;
            }

            p1.x = t1.px;
            p1.y = t1.py;
            p2.x = t2.px;
            p2.y = t2.py;

            // Converts both points to coordinates relative to the view's top-left corner.
            p1.x -= CameraFlash.mainCamera.boundsFOV.left;
            p1.y -= CameraFlash.mainCamera.boundsFOV.top;
            p2.x -= CameraFlash.mainCamera.boundsFOV.left;
            p2.y -= CameraFlash.mainCamera.boundsFOV.top;

            dangerZone.drawLine(p1, p2, 5);
        }
    }
}
