/*
 * Runs Boss2's fourth attack through named children of the boss's current animation. The head
 * spins and fires ammo, three bases carry spectrum bars, the boss moves left or to the center, and
 * a go-down animation ends the attack. start requires the actor to be a Boss2, or boss2 stays
 * null. startAtk fills logicSpectrumBase with three entries, and the pulse and stop methods index
 * them 0 to 2. goCenter and goDown use the head rotators that the first shoot creates.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

public class LogicBoss2Atk4Spectrum : ActorComponent
{

    /// <summary>
    /// Set in start from the owning actor, and used for its metaSpawn and its collision calls.
    /// </summary>
    private Boss2 boss2;
    /// <summary>
    /// Counts shots, and each shot uses the count as its index into the spawn's random data.
    /// </summary>
    private int numLazer;
    public LogicRotateUI logicRotate;
    public EffectRotateUI effectRotate;
    public VectorFlash<LogicBoss2Atk4SpectrumBase> logicSpectrumBase = new VectorFlash<LogicBoss2Atk4SpectrumBase>();

    public LogicBoss2Atk4Spectrum()
    {
        
    }

    public override void start()
    {
        base.start();
        boss2 = actor as Boss2;
    }

    public void startSpinningHead()
    {
        // Repeated shots keep the first rotators rather than adding more.
        if (logicRotate!=null) { return; }
        logicRotate = LogicRotateUI.addToActor(actor, headMc);
        logicRotate.rotateSpeed = 5;        

        effectRotate = EffectRotateUI.addToActorAdvanced(actor, headMc, 20, 50, -5,-1);        
    }

    public void shoot()
    {        
        // The random value is scaled so 0 gives -10 degrees, 0.5 gives 0 and 1 gives 10. Each shot
        // reads the next index.
        float rot = MyMath.randomFromMetaSpawn(boss2.metaSpawn, (numLazer++)) * 20-10;
               
        // On the right side of the screen the shot is turned by 180 degrees to fire the other way.
        if (isOnRightSide()) { rot += 180; }
        // The head is kicked 25 units opposite the shot direction and flashed white.
        EffectKickBackUI.addToActor(actor, headMc, MyMath.myCos(rot) * -25, MyMath.mySin(rot) * -25);
        EffectFadeOut.addToActorWithSpecificMc(actor, headMc, 10, 0xffffff);
        Boss2BarracudaAtk5Ammo l = new Boss2BarracudaAtk5Ammo();
        l.px = actor.px + headMc.x;
        l.py = actor.py + headMc.y;
        // The ammo starts at the head's world position and moves at speed 5 along rot.
        l.physicComponent.vx = MyMath.myCos(rot) * 5;
        l.physicComponent.vy = MyMath.mySin(rot) * 5;
        EnemyRipple ripple = new EnemyRipple();
        ripple.px = l.px;
        ripple.py = l.py;
        ripple.CheckNewCollisions(ripple.renderComponent.animView.anim);
        // The kickback is 30 times the velocity in the opposite direction, 150 units in all. The
        // two lines after it move the spawn point by the negated kickback force.
        var kickBack = EffectKickBack.addToActor(l, -l.physicComponent.vx * 30, -l.physicComponent.vy * 30);
        l.px -= kickBack.kickbackForceX;
        l.py -= kickBack.kickbackForceY;

        startSpinningHead();
    }

    public void startAtk()
    {
        // Clears any bases from an earlier attack, so repeated calls do not pile up bars.
        destroyAllEffect();
        // Bases are pushed as base3, base2, base1. Index 0 is therefore base3Mc with offset 169
        // and index 2 is base1Mc with 337.
        logicSpectrumBase.push(LogicBoss2Atk4SpectrumBase.addToActor(actor, base3Mc, 169, 2));
        logicSpectrumBase.push(LogicBoss2Atk4SpectrumBase.addToActor(actor, base2Mc, 252, 1));
        logicSpectrumBase.push(LogicBoss2Atk4SpectrumBase.addToActor(actor, base1Mc, 337, 0));
        logicSpectrumBase[0].setWidthOfSpectrums(0, 0);
        logicSpectrumBase[1].setWidthOfSpectrums(50, 50);
        logicSpectrumBase[2].setWidthOfSpectrums(300, 300);
        logicSpectrumBase[0].blinkBoth();
        logicSpectrumBase[1].blinkBoth();
        logicSpectrumBase[2].blinkBoth();

    }

    public void spectrumPulseHigh()
    {
        logicSpectrumBase[0].setWidthOfSpectrums(200, 150);
        logicSpectrumBase[1].setWidthOfSpectrums(100, 150);
        logicSpectrumBase[2].setWidthOfSpectrums(100, 150);

        logicSpectrumBase[0].pulseSpectrum();
        logicSpectrumBase[1].pulseSpectrum();        
    }

    public void spectrumPulseLow()
    {
        // These are the same widths startAtk sets (0, 50, 300), so a low pulse returns the bars to
        // the starting layout.
        logicSpectrumBase[0].setWidthOfSpectrums(0, 0);
        logicSpectrumBase[1].setWidthOfSpectrums(50, 50);
        logicSpectrumBase[2].setWidthOfSpectrums(300, 300);
        logicSpectrumBase[1].pulseSpectrumSmall();
        logicSpectrumBase[2].pulseSpectrum();
    }

    public void stopSpectrum()
    {
        logicSpectrumBase[0].setWidthOfSpectrums(0, 0);
        logicSpectrumBase[1].setWidthOfSpectrums(0, 0);
        logicSpectrumBase[2].setWidthOfSpectrums(0, 0);

    }

    public void goDown()
    {        
        // logicRotate is dereferenced without a check, so goDown has to follow at least one shoot.
        logicRotate.destroyAndRemoveFromActor();
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_BARRACUDA_ATK_4_GO_DOWN_ANIM);
        // Collisions are rebuilt from the go-down animation. When it ends, AfterDown removes them
        // and clears the animation to NULL.
        boss2.CheckNewCollisions(actor.renderComponent.animView.anim);
        actor.renderComponent.animView.addEndCallback(new Callback(AfterDown));        
    }

    private void AfterDown()
    {
        boss2.RemoveVisualCollisions();
        actor.renderComponent.animView.setAnim(ModelFlashAnimationEnum.NULL);
    }
    
    public void goLeft()
    {
        // initForLeft already ran in the LogicAtk4Move constructor, so calling it again gives the
        // same target.
        var l = new LogicAtk4Move();
        l.initForLeft();
        actor.addComponent(l);
        speedUpWiggle();
    }

    public void speedUpWiggle()
    {
        for (int i = 0; i < logicSpectrumBase.length; i++)
        {
            LogicBoss2Atk4SpectrumBase sb = logicSpectrumBase[i];
            sb.speedUpRotate();
        }
    }
    
    public void goCenter()
    {
        var l = new LogicAtk4Move();
        l.initForCenter();
        actor.addComponent(l);
        // Both head rotators wind down. The rotate's ease factor is set right after
        // slowDownToDestroy starts it.
        effectRotate.slowDownToDestroy();
        logicRotate.slowDownToDestroy();
        logicRotate.rotateSpeedEaseOfDestroy = 1.01f;
        stopWiggle();
    }
    
    public void stopWiggle()
    {
        for (int i = 0; i < logicSpectrumBase.length; i++)
        {
            LogicBoss2Atk4SpectrumBase sb = logicSpectrumBase[i];
            sb.stopWiggle();
            sb.fadeOut();
        }
    }

    public bool isOnRightSide()
    {
        // The boss counts as right only when it is more than 20 units right of the camera's start
        // x. At exactly +20 it counts as left.
        if (actor.px > CameraFlash.mainCamera.startingPos.x + 20)
        {
            return true;
        }
        else
        {
            return false;
        }
    }


    public void destroyAllEffect()
    {
        while (logicSpectrumBase.Length>0)
        {
            logicSpectrumBase.pop().destroyAndRemoveFromActor();
        }
    }

    private DisplayObject getVisual(string name)
    {
        // With no animation loaded, the lookup returns null instead of searching, so every Mc
        // property can be null.
        if (actor.renderComponent.animView.anim == null) { return null; }
        return actor.renderComponent.animView.anim.getChildByName(name);
    }

    public DisplayObject headMc
    {
        get
        {
            return getVisual("headMc");            
        }
    }

    public DisplayObject base1Mc
    {
        get
        {
            return getVisual("base1Mc");
        }
    }

    public DisplayObject base2Mc
    {
        get
        {
            return getVisual("base2Mc");
        }
    }

    public DisplayObject base3Mc
    {
        get
        {
            return getVisual("base3Mc");
        }
    }

}
