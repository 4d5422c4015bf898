/*
 * Runs Boss2's sixth attack from the frames of BOSS_BARRACUDA_ATK_6_ANIM. startAtk restarts that
 * animation and hooks frames 125 (shake), 187 (white flash) and 230 (holes appear). It moves the
 * animation to the foreground container and rebuilds collisions. On frames 94 to 154, update
 * shakes the actor. On frames 187 to 280 it shakes as well and cycles a shot counter that fires
 * snakes in three directions. The values for each snake come from the spawn's meta data, indexed
 * by the current frame.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;


public class LogicBoss2Atk6 : ActorComponent
{
    /// <summary>
    /// Reveals the holes one by one. It is rebuilt on each appearance and destroyed before a new
    /// one or a restart.
    /// </summary>
    public LogicAlphaOnOffGroup logicMakeHoleVisible;
    private int numShoot;
    public LogicBoss2Atk6()
    {        
    }
        
    public override void update()
    {
        base.update();
        checkIfShoot();
        checkIfShake();
    }

    private void checkIfShake()
    {
        if (hasToShake())
        {
            EffectShake.addToActor(actor, 3, 3);
        }
        // During the shooting window the actor also shakes on every update, on top of the shakes
        // from the earlier window.
        if (hasToShoot())
        {
            EffectShake.addToActor(actor, 3, 3);
        }
    }

    private void checkIfShoot()
    {
        if (!hasToShoot()) { return; }

        numShoot++;
        // The counter cycles 1 to 5 and then 0. The first shooting update gives 1 (no shot), the
        // second gives 2 (210), the fourth gives 4 (330) and the sixth wraps to 0 (90). One snake
        // leaves every two updates.
        if (numShoot>=6)
        {
            numShoot = 0;
        }

        if (numShoot == 0)
        {
            shootAt2(90);
        }

        if (numShoot == 2)
        {
            shootAt2(210);
        }
        if (numShoot == 4)
        {
            shootAt2(330);
        }
    }

    public void startAtk()
    {        
        actor.renderComponent.setAnimFromBeginning(ModelFlashAnimationEnum.BOSS_BARRACUDA_ATK_6_ANIM);
        actor.renderComponent.animView.addCallbackOnFrame(new Callback(startLazer), 125);
        actor.renderComponent.animView.addCallbackOnFrame(new Callback(initHolesAppear), 230);
        actor.renderComponent.animView.addCallbackOnFrame(new Callback(showFlashWhite), 187);
        actor.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.foreFxVisual);
        (actor as Boss2).CheckNewCollisions(actor.renderComponent.animView.anim);
        this.enabled = true;
        destroyHoleAppearFx();
        // Holes stay hidden until frame 230, where initHolesAppear shows them.
        holesMc.visible = false;
    }

    private void showFlashWhite()
    {
        EffectFlashColor.create2(0xffffff, 30, 0.5f);
    }

    private void initHolesAppear()
    {
        destroyHoleAppearFx();
        logicMakeHoleVisible = new LogicAlphaOnOffGroup(getArrayOfChildren());
        actor.addComponent(logicMakeHoleVisible);
        // Each hole child is switched on 25 apart in random order. Collisions are removed when the
        // holes appear.
        logicMakeHoleVisible.randomlyPutOnWithDelay(25);
        holesMc.visible = true;
        (actor as Boss2).RemoveVisualCollisions();
    }

    private VectorFlash<DisplayObject> getArrayOfChildren()
    {
        VectorFlash<DisplayObject> v = new VectorFlash<DisplayObject>();
        for (int i = 0; i < holesMc.numChildren; i++)
        {
            v.push(holesMc.getChildAt(i));
        }
        return v;
    }

    private void destroyHoleAppearFx()
    {
        if (logicMakeHoleVisible == null) { return; }
        logicMakeHoleVisible.destroyAndRemoveFromActor();
    }

    private void startLazer()
    {
        EffectShake.addToActor(actor, 10, 10);
    }

    private Boss2Atk6Ammo shootAt(float rot)
    {
        var l = new Boss2Atk6Ammo();
        // A unit direction: the ammo spawns 60 units out along it, then gets speed 20 and a scale
        // taken from the current frame.
        l.physicComponent.vx = MyMath.myCos(rot);
        l.physicComponent.vy = MyMath.mySin(rot);
        l.px = actor.px + l.physicComponent.vx * 60;
        l.py = actor.py + l.physicComponent.vy * 60;
        l.physicComponent.vx = l.physicComponent.vx * 20;
        l.physicComponent.vy = l.physicComponent.vy * 20;
        l.renderComponent.animView.setScale(getScale());
        return l;
    }

    private void shootAt2(float rot)
    {
        int frame = actor.renderComponent.animView.getCurrentFrame();
        PyramidSnake l = new PyramidSnake();
        var meta = (actor as Spawn).metaSpawn;
        l.rotationBase = rot;
        // Spin speed from -6 to 6. The wiggle angle is a whole number from -60 to 60, and the
        // speed is 18 plus a whole number from 0 to 5.
        l.rotSpeed = MyMath.randomFromMetaSpawn(meta, frame + 5) * 12 - 6;
        // Casting after multiplying keeps the result a whole number.
        l.wiggleAngle = (int)(MyMath.randomFromMetaSpawn(meta, frame + 4) * 120) - 60;
        l.speed = 18 + (int)(MyMath.randomFromMetaSpawn(meta, frame + 3) * 6);

        // A 325-unit vector at right angles to the shot. Moving by a random fraction of it, then
        // back by half, spreads snakes up to 162.5 units either side of the boss. They are also
        // pushed 50 units forward along rot. x and y use different random indices, so they scatter
        // on each axis.
        float dX = MyMath.myCos(rot + 90) * 325;
        float dY = MyMath.mySin(rot + 90) * 325;
        l.px = actor.px + MyMath.randomFromMetaSpawn(meta, frame + 1) * dX;
        l.py = actor.py + MyMath.randomFromMetaSpawn(meta, frame + 2) * dY;

        l.px = l.px + MyMath.myCos(rot) * 50;
        l.py = l.py + MyMath.mySin(rot) * 50;
        l.px -= dX/2;
        l.py -= dY/2;

    }

    
    public float getScale()
    {
        // The scale is 1.5 at frame 109 and grows by 0.01 per frame, so frame 187 gives 2.28 and
        // frame 209 gives 2.5.
        float f = actor.renderComponent.animView.getCurrentFrame();
        f -= 109;
        float prct = f / 100;
        return 1.5f + prct;
    }

    private bool hasToShoot()
    {
        // Both checks pass only during ATK_6. Their frame windows include both ends: 187 to 280
        // for shooting, 94 to 154 for shaking.
        if (!actor.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_BARRACUDA_ATK_6_ANIM)) { return false; }
        if (actor.renderComponent.animView.getCurrentFrame() < 187) { return false; }
        if (actor.renderComponent.animView.getCurrentFrame() > 280) { return false; }
        return true;
    }

    private bool hasToShake()
    {
        if (!actor.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_BARRACUDA_ATK_6_ANIM)) { return false; }
        if (actor.renderComponent.animView.getCurrentFrame() < 94) { return false; }
        if (actor.renderComponent.animView.getCurrentFrame() > 154) { return false; }
        return true;
    }

    public MovieClip holesMc
    {
        get
        {
            return (MovieClip)actor.renderComponent.animView.anim.getChildByName("holesMc");
        }
    }
}
