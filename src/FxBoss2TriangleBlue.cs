/*
 * Drives one falling triangle in the boss outro. It attacks the hero's collision targets until it
 * turns blue, then is pulled to the center and spread back out. The constructor starts it at rest
 * under light gravity, with two circular offsets. effectRotate2 sets its slot out of three angles.
 * effectRotate gives a small extra orbit. Once getOut enables getOutTimer, update scales both
 * offsets and the spin speed by the timer's progress. turnBlue freezes the fall and stops the
 * attacks. mergeCenter pulls it toward the camera start point, and getOut cancels that pull.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

public class FxBoss2TriangleBlue : Spawn
{
    
    /// <summary>
    /// Radii of the small orbit run by effectRotate. They stay zero until mergeCenter picks them,
    /// so nothing can enlarge that orbit before then.
    /// </summary>
    public Point pDist = new Point();
    public EffectRotate effectRotate;
    public EffectRotate effectRotate2;
    public SimpleTimer getOutTimer;
    private EffectGotoElastic effectGoto;
    
    private LogicRotate logicRotate;
    private float logicRotateSpeed;
    private float logicRotateAddSpeed;
    private float radius;
    private bool isBlue;

    public FxBoss2TriangleBlue(int i)
    {        
        UIBase.manager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_TRIANGLE_AMMO_ANIM);
        // Half the animation width becomes the radius of the collision circle that update attacks
        // with.
        radius = renderComponent.animView.anim.width*0.5f;

        isBlue = false;
        physicComponent = PhysicComponent.addToActor(this);
        physicComponent.vx = 0;
        physicComponent.vy = 0;
        // The triangle starts with no velocity, so gravY alone brings it down from where its
        // creator places it.
        physicComponent.gravY = 0.03f;

        effectRotate = EffectRotate.addToActorAdvanced(this, 0, 0, 0, 0);


        // The timer is created disabled. getOut enables it, and from then on its progress ramps
        // every distance and speed set in update.
        getOutTimer = SimpleTimer.addToActor(120, this);
        getOutTimer.enabled = false;        

        // Gives a spin speed of 3 up to just under 9, with a random sign. The extra speed is 75%
        // of it, so a base of 4 adds 3 and ramps to 7 as getOutTimer completes.
        logicRotateSpeed = MathFlash.random() * 6+3;
        logicRotateSpeed *= MathFlash.random() < 0.5 ? -1 : 1;
        logicRotateAddSpeed = logicRotateSpeed * 0.75f;
    
        logicRotate = LogicRotate.addToActor(this);
        // update recomputes rotateSpeed on every call, so this value only holds until the first
        // update.
        logicRotate.rotateSpeed = 7;


        effectRotate2 = EffectRotate.addToActorAdvanced(this, 0, 0, 0, 0);
        // The caller passes a running count, so i=0, 1, 2 give -90, 30 and 150 degrees. i=3 gives
        // 270, the same as -90, so the slots repeat every three triangles.
        effectRotate2.rotX = 120*i-90;
        effectRotate2.rotY = 120 * i - 90;
        var destroyOnLeave = new LogicDestroyOnReachY();
        // The triangle is destroyed once it falls 100 units below the bottom of the camera view.
        destroyOnLeave.yToReach = CameraFlash.mainCamera.boundsFOV.bottom + 100;
        addComponent(destroyOnLeave);
    }

    public void turnBlue()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.FX_BOSS_BARRACUDA_TRIANGLE_BLUE_AMMO_ANIM);
        // Turning off physics freezes the triangle where it is. Clearing isBlue's opposite also
        // stops update from attacking with it.
        physicComponent.enabled = false;
        logicRotate.rotateSpeed = logicRotateSpeed;
        createRipple();
        EffectShake.addToActor(this, 15, 15);
        isBlue = true;
    }

    public void turnBlueWithRandomDelay()
    {
        CallbackWaitEffect.addWaitCallFctToActor(this, turnBlue, MathFlash.random() * 3);
    }

    private void createRipple()
    {
        // The ripple is drawn on the back container at the triangle's current spot. It gets half
        // alpha, a scale of 0.5 to 1 and a playback rate of 30 to 60 fps, so ripples differ from
        // each other.
        Actor a = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_RIPPLE_SINGLE_ANIM, px, py);
        a.renderComponent.animView.anim.alpha = 0.5f;
        a.renderComponent.animView.setScale(0.5f + MathFlash.random() * 0.5f);
        a.renderComponent.animView.fps = 30 + MathFlash.random() * 30;
    }

    public void mergeCenter()
    {        
        effectGoto = EffectGotoElastic.addToActor(this, CameraFlash.mainCamera.startingPos.x, CameraFlash.mainCamera.startingPos.y);
        effectGoto.prctMod = 0.01f;
        // Picks one radius from 5 to 20 for both axes, so the small orbit is a circle.
        pDist.x = 5 + 15 * MathFlash.random();
        pDist.y = pDist.x;
        effectRotate.speedRotX = logicRotate.rotateSpeed;
        effectRotate.speedRotY = effectRotate.speedRotX;
    }

    public void getOutWithDelay()
    {
        CallbackTimerEffect.addWaitCallFctToActor(this, getOut, MathFlash.random() * 1000, true);
    }

    private void getOut()
    {
        // getOut can run without mergeCenter ever having created the pull, so the effect may be
        // null.
        if (effectGoto != null)
        {
            effectGoto.destroyAndRemoveFromActor();
        }
        getOutTimer.enabled = true;
    }

    public override void update()
    {
        base.update();

        // With pDist.x = 10 and the timer half done, xDistance is 5. effectRotate2 reaches 75 of
        // its 150 at the same point.
        effectRotate.xDistance = pDist.x * getOutTimer.getPrctCompleted();
        effectRotate.yDistance = pDist.y * getOutTimer.getPrctCompleted();
        effectRotate2.xDistance = 150 * getOutTimer.getPrctCompleted();
        effectRotate2.yDistance = 150 * getOutTimer.getPrctCompleted();

        logicRotate.rotateSpeed = logicRotateSpeed + logicRotateAddSpeed * getOutTimer.getPrctCompleted();


        effectRotate.speedRotX = logicRotate.rotateSpeed*2;
        effectRotate.speedRotY = effectRotate.speedRotX;
      
        if (!isBlue) {
            // Blue triangles no longer attack. Before that, the circle of radius `radius` at the
            // current position attacks every update.
            CollisionCircleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, radius, 0, 0);
        }
    }

    public void beat()
    {
        if (effectGoto != null)
        {
            effectGoto.destroyAndRemoveFromActor();
        }
        // A random angle with a distance of 25 is split into x and y, then cut down to whole
        // numbers. At 45 degrees each part is about 17.68 and becomes 17.
        float angle= MathFlash.random()*360;
        int dist = 25;
        float dX = MyMath.myCos(angle) * dist;
        float dY = MyMath.mySin(angle) * dist;
        EffectKickBack.addToActor(this, (int)dX, (int)dY);
        EffectShake.addToActor(this, 15, 15);
    }
}
