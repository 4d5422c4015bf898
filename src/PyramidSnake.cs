// The game's pyramid snake: a head that wiggles along its heading with a chain of body parts trailing behind it, all hurting on touch, until it leaves the view.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

/// <summary>
/// The heading is rotationBase plus a swing of wiggleAngle, the swing advancing rotSpeed degrees a
/// frame; the head moves speed along it. Each part keeps its distance to the one before it
/// (distBetweenPartHead for the first, distBetweenPart for the others). The parts are made in start,
/// so callers may change numParts, modelBody and the parent until then.
/// </summary>
public class PyramidSnake : Enemy
{
    public const float PART_RADIUS = 15f;

    public int numParts = 10;
    public float speed = 7f;
    public float rotationBase = 0f;
    public float rotSpeed = 15f;
    public float wiggleAngle = 100f;
    public float distBetweenPart = 30f;
    public float distBetweenPartHead = 30f;
    public ModelFlashAnimation modelBody = ModelFlashAnimationEnum.ENEMY_PYRAMID_SNAKE_BODY_ANIM;
    public VectorFlash<GameEffect> parts = new VectorFlash<GameEffect>();

    private float wiggle = 0f;
    private DisplayObjectContainer parentVisual = CameraFlashContainers.instance.enemyVisual;
    private bool hasCollision = true;

    public PyramidSnake() : base()
    {
        buildRenderer();
        circleColComponent.circleCol.radius = 20;
        // A level's hazard: thrown on a map (the tower's caterpillars) it is scenery and hits no one, as the
        // map's hero is driven by the map, not by the in-level control that a hit hands back.
        hasCollision = circleColComponent.enabled = ActorNormalLevelLogic.getNormalLevelLogic() != null;
        setRandomPos();
        refresh();
    }

    protected virtual void buildRenderer()
    {
        renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.enemyVisual);
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_PYRAMID_SNAKE_HEAD_ANIM);
    }

    public bool autoDestroyOOB
    {
        get { return logicDestroyOutSideOfCamBounds.enabled; }
        set { logicDestroyOutSideOfCamBounds.enabled = value; }
    }

    public override void setRandomPos()
    {
        // Comes in from the edge behind its heading, at a random place across it.
        float across = (MyMath.randomFromMetaSpawn(metaSpawn, 0) - 0.5f) * CameraFlash.mainCamera.boundsFOV.height;
        px = CameraFlash.mainCamera.px - MyMath.myCos(rotationBase) * CameraFlash.mainCamera.boundsFOV.width * 0.5f - MyMath.mySin(rotationBase) * across;
        py = CameraFlash.mainCamera.py - MyMath.mySin(rotationBase) * CameraFlash.mainCamera.boundsFOV.height * 0.5f + MyMath.myCos(rotationBase) * across;
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        rotationBase = m.getNumber(ModelParamEnum.ROTATION_OFFSET);
        speed = m.getNumber(ModelParamEnum.SPEED);
        rotSpeed = m.getNumber(ModelParamEnum.WIGGLE_SPEED);
        wiggleAngle = m.getNumber(ModelParamEnum.WIGGLE_ANGLE);
        base.applyParams(m);
    }

    /// <summary>
    /// Puts the snake in another clip: its place is then in that clip's space, so it is only shown
    /// there and hits no one.
    /// </summary>
    public void setNewParent(DisplayObjectContainer newParent)
    {
        parentVisual = newParent;
        hasCollision = false;
        circleColComponent.enabled = false;
        renderComponent.animView.addChildOnNewParent(newParent);
        for (int i = 0; i < parts.length; i++)
        {
            parts[i].renderComponent.animView.addChildOnNewParent(newParent);
        }
    }

    public void setModelAnim(ModelFlashAnimation head, ModelFlashAnimation body)
    {
        modelBody = body;
        renderComponent.setAnim(head);
        for (int i = 0; i < parts.length; i++)
        {
            parts[i].renderComponent.setAnim(body);
        }
    }

    public void sendHeadFirst()
    {
        renderComponent.animView.sendToTop();
    }

    public override void start()
    {
        base.start();
        for (int i = 0; i < numParts; i++)
        {
            parts.push(GameEffect.createFx(parentVisual, modelBody, px, py));
        }
        sendHeadFirst();
    }

    public override void update()
    {
        base.update();
        if (destroyed)
        {
            return;
        }
        wiggle += rotSpeed * GameSpeed.getSpeed();
        float heading = rotationBase + MyMath.mySin(wiggle) * wiggleAngle * 0.5f;
        px += MyMath.myCos(heading) * speed * GameSpeed.getSpeed();
        py += MyMath.mySin(heading) * speed * GameSpeed.getSpeed();
        renderComponent.animView.rotation = heading;
        refresh();
        followHead();
    }

    private void followHead()
    {
        float leaderX = px;
        float leaderY = py;
        for (int i = 0; i < parts.length; i++)
        {
            GameEffect part = parts[i];
            float dist = i == 0 ? distBetweenPartHead : distBetweenPart;
            float dx = leaderX - part.px;
            float dy = leaderY - part.py;
            float d = (float)System.Math.Sqrt(dx * dx + dy * dy);
            if (d > dist)
            {
                part.px = leaderX - dx / d * dist;
                part.py = leaderY - dy / d * dist;
            }
            part.renderComponent.animView.rotation = MyMath.GetRotationFromVelocity(dx, dy);
            part.refresh();
            if (hasCollision)
            {
                CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, part.px, part.py, PART_RADIUS, 0, 0);
            }
            leaderX = part.px;
            leaderY = part.py;
        }
    }

    public override void destroy()
    {
        if (destroyed)
        {
            return;
        }
        base.destroy();
        while (parts.length > 0)
        {
            parts.pop().destroy();
        }
    }

    public static PyramidSnake create()
    {
        return new PyramidSnake();
    }
}
