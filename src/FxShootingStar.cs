/*
 * Moves a large spinning spiked shape in a straight line and leaves a trail behind it. Every
 * update spawns one RoundSpikes particle near the shape that drifts backward and fades out.
 * Velocity comes from the ROTATION_OFFSET and SPEED params. Particle randomness is drawn from the
 * meta spawn with a running index, so each draw asks for a new index.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxShootingStar : Enemy
{
    LogicRotate logicRotate;
    public float rotation;
    public float speed =15;
    public FxShootingStar() : base() {
        renderComponent = RenderComponent.addToActor (this, CameraFlashContainers.instance.foreFxVisual,ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_ANIM);
        physicComponent = PhysicComponent.addToActor(this);
        renderComponent.animView.setScale(4);
        logicRotate = LogicRotate.addToActor(this);
        logicRotate.rotateSpeed = 7;
        LogicDestroyOutsideOfCamBounds.addToActor(this);
	}

	override public void setRandomPos() {
        rotation = 45;
        px = CameraFlash.mainCamera.getRandomXInBounds(MyMath.randomFromMetaSpawn(metaSpawn,0) );
        py = CameraFlash.mainCamera.boundsFOV.top;
    }

    override public void initWithMetaspawn(MetaSpawn m) {
        base.initWithMetaspawn (m);
        rotation =  m.metaParams.getNumber (ModelParamEnum.ROTATION_OFFSET);
        speed = m.metaParams.getNumber(ModelParamEnum.SPEED);
        // With rotation 0 and speed 15, vx is 15 and vy is 0.
        physicComponent.vx = MyMath.myCos(rotation) * speed;
        physicComponent.vy = MyMath.mySin(rotation) * speed;
    }

    override public void update()
    {
        base.update();
        createParticle2();
    }

    /// <summary>
    /// The running index for randomFromMetaSpawn. createParticle2 advances it four times per
    /// particle, so no two draws share an index.
    /// </summary>
    int numParticle;
    Square createParticle()
    {
        Square s = Square.create();
        var angle = rotation+MyMath.randomFromMetaSpawn(metaSpawn,numParticle++)*60-30;
        if (angle >= 360) {
            angle -= 360;
        }
        if (angle < 360) {
            angle += 360;
        }
        s.physicComponent.vx = MyMath.myCos(angle) * speed * -0.1f;
        s.physicComponent.vy = MyMath.mySin(angle) * speed * -0.1f;
        s.physicComponent.gravX = s.physicComponent.vx * 0.1f;
        s.physicComponent.gravY = s.physicComponent.vy * 0.1f;
        s.px = px + MyMath.randomFromMetaSpawn(metaSpawn,numParticle++)*30 - 15;
        s.py = py + MyMath.randomFromMetaSpawn(metaSpawn,numParticle++)*30 - 15;
        LogicFadeInAlphaToDestroy.addToActor(s);
        return s;
    }

    RoundSpikes createParticle2()
    {
        RoundSpikes s = new RoundSpikes();
        // The random value times 60 minus 30 spreads the direction around rotation; a draw of 0.5
        // keeps it at rotation.
        var angle = rotation + MyMath.randomFromMetaSpawn(metaSpawn,numParticle++)*60 -30;
        if (angle >= 360)
        {
            angle -= 360;
        }
        if (angle < 360)
        {
            angle += 360;
        }
        // Particles move opposite the shape at a tenth of its speed, with a constant acceleration
        // of a tenth of that velocity in the same direction. Speed 15 at angle 0 gives vx -1.5 and
        // gravX -0.15.
        s.physicComponent.vx = MyMath.myCos(angle) * speed * -0.1f;
        s.physicComponent.vy = MyMath.mySin(angle) * speed * -0.1f;
        s.physicComponent.gravX = s.physicComponent.vx * 0.1f;
        s.physicComponent.gravY = s.physicComponent.vy * 0.1f;
        // Position is jittered by the draw times 30 minus 15 on each axis, and size is 15 plus the
        // draw times 15.
        s.px = px + MyMath.randomFromMetaSpawn(metaSpawn,numParticle++)*30 - 15;
        s.py = py + MyMath.randomFromMetaSpawn(metaSpawn,numParticle++)*30 - 15;
        s.size = 15 + MyMath.randomFromMetaSpawn(metaSpawn,numParticle++)*15;
        s.refresh();
        LogicFadeInAlphaToDestroy.addToActor(s);
        return s;
    }

    static public FxShootingStar create() {
		return new FxShootingStar ();
	}
}
