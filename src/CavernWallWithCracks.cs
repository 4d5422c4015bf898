/*
 * Moves a wall across the camera with a gap at its middle, and pushes the heroes out of every
 * other part of it. The constructor registers the enemy, builds the render and physics components
 * and calls refresh. applyParams then overrides speed, thickness and side, and places the wall
 * beyond the camera edge opposite its side. refresh derives clip scale, rotation and velocity from
 * those fields, so it must run after they change. Each update, every present hero is checked
 * against the wall.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class CavernWallWithCracks : Spawn
{
    /// <summary>
    /// Direction of travel; with a vertical side the gap is measured on x and the thickness on y,
    /// and the reverse otherwise.
    /// </summary>
    private ModelSide modelSide;

    public float speed = 40;
    private int halfWidthOfHole = 100; // ne pas changer
    /// <summary>
    /// Half the wall thickness along its direction of travel; 100 gives clip scale 1 in refresh.
    /// </summary>
    private float halfHeight = 100;

    public CavernWallWithCracks()
    {
        GameScene.instance.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_GREYWALLWITHCRACKS_ANIM);

        setRandomPos();

        physicComponent = PhysicComponent.addToActor(this);
        physicComponent.gravY = 0;
        
        LogicDestroyOutsideOfCamBounds.addToActor(this);
        
        modelSide = ModelSideEnum.UP;

        refresh();
    }

    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.startingPos.x;
        py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 0), 100);
    }
    
    public override void applyParams(MetaSpawnParamGroup m) {
        base.applyParams(m);
        
        speed = m.getNumber(ModelParamEnum.SPEED);
        halfHeight = m.getNumber(ModelParamEnum.HEIGHT) * 0.5f;
        modelSide = m.getSide();
        if (modelSide.hasToPickRandomSide) {
            modelSide = ModelSideEnum.pickRandomSide(MyMath.randomFromMetaSpawn(metaSpawn, 0));
        }

        // Zero or negative parameters fall back to defaults; a height of 0 would otherwise give a
        // wall with no thickness and clip scale 0.
        if (halfHeight <= 0) {
            halfHeight = 100;
        }
        
        if (speed <= 0) {
            speed = 3;
        }

        // Uses the side and half thickness fixed above to start the wall just outside the camera
        // edge opposite its travel side.
        modelSide.getOpposite().setToCamEdgeWithOffset(this, -halfHeight);

        m.metaPosition.setPosToActor(this, MyMath.randomFromMetaSpawn(metaSpawn, -1));
        refresh();
    }

    public override void refresh() {
        base.refresh();
        // Both wall halves stretch with the thickness: halfHeight 50 gives scaleY 0.5.
        part1Mc.scaleY = (halfHeight / 100);
        part2Mc.scaleY = (halfHeight / 100);

        renderComponent.animView.rotation = modelSide.getAngle() + 90;
        
        // The velocity points along the side's angle with magnitude speed, so refresh must follow
        // any change to side or speed.
        physicComponent.vx = MyMath.myCos(modelSide.getAngle()) * speed;
        physicComponent.vy = MyMath.mySin(modelSide.getAngle()) * speed;

    }

    public override void update() {
        base.update();
        checkCollision();
    }

    private void checkCollision() {
        for (int i = 0; i < ModelPlayerEnum.ALL.length; i++) {
            ModelPlayer m = ModelPlayerEnum.ALL[i];
            Hero player = Hero.getHeroFromModelPlayer(m);
            if (player == null) continue;
            if (modelSide.isVertical) {
                checkCollisionHorizontalPlayer(player);
            } else {
                checkCollisionVerticalPlayer(player);
            }
        }
    }

    private void checkCollisionVerticalPlayer(Actor a)
    {
        if (!isInsideRectangleWidth(a)) return; // Par rapport aux cracks du mur
        if (!isInsideRectangleHeight(a)) return; // Par rapport à la hauteur du mur

        // Only heroes inside the solid band get here. Those within 25 units beyond a gap edge
        // slide onto that edge, so with a hole of 100 a hero at diffy -110 moves to -100 and can
        // pass. Other overlaps are pushed out along x to the face on their side, and a hero
        // exactly on the centre line stays put.
        float diffy = a.py - py;
        if (diffy > -(halfWidthOfHole + 25) && diffy < 0)
        {
            a.py = py - halfWidthOfHole;
            return;
        }

        if (diffy < (halfWidthOfHole + 25) && diffy > 0)
        {
            a.py = py + halfWidthOfHole;
            return;
        }

        float diffx = a.px - px;
        if (diffx < 0)
        {
            a.px = px - halfHeight;
            return;
        }
        if (diffx > 0)
        {
            a.px = px + halfHeight;
            return;
        }
    }

    private void checkCollisionHorizontalPlayer(Actor a)
    {
        if (!isInsideRectangleWidth(a)) return; // Par rapport aux cracks du mur
        if (!isInsideRectangleHeight(a)) return; // Par rapport à la hauteur du mur

        // Mirror of the vertical case with the axes swapped: the gap snap works on x, the push-out
        // on y.
        float diffx = a.px - px;
        if (diffx > -(halfWidthOfHole + 25) && diffx < 0)
        {
            a.px = px - halfWidthOfHole;
            return;
        }

        if (diffx < (halfWidthOfHole + 25) && diffx > 0)
        {
            a.px = px + halfWidthOfHole;
            return;
        }

        float diffy = a.py - py;
        if (diffy < 0)
        {
            a.py = py - halfHeight;
            return;
        }
        if (diffy > 0)
        {
            a.py = py + halfHeight;
            return;
        }
    }

    private bool isInsideRectangleWidth(Actor a)
    {
        float realDiffX = modelSide.isVertical ? a.px - px : a.py - py;
        // The gap bounds are exclusive, so a hero snapped to exactly ±halfWidthOfHole still counts
        // as in the wall and is snapped to the same spot again on later frames.
        if (realDiffX > -halfWidthOfHole && realDiffX < halfWidthOfHole) return false; // Par rapport aux cracks du mur
        return true;
    }

    private bool isInsideRectangleHeight(Actor a)
    {
        // True when the hero is within halfHeight of the wall centre along the travel axis, bounds
        // included.
        float realDiffX = modelSide.isVertical ? a.py - py : a.px - px;
        if (realDiffX < -halfHeight) return false;
        if (realDiffX > halfHeight) return false; 
        return true;
    }


    public MovieClip part1Mc {
        get { return (MovieClip)renderComponent.animView.anim.getChildByName("part1Mc"); }
    }

    public MovieClip part2Mc {
        get { return (MovieClip)renderComponent.animView.anim.getChildByName("part2Mc"); }
    }

    public static CavernWallWithCracks create()
    {
        var p = new CavernWallWithCracks();
        return p;
    }
}
