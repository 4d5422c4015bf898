/// <summary>
/// Schedules bursts of lava particles through music-synced timers. numParticle shots are queued 5
/// ticks apart, and each one is optionally mirrored to the opposite side. Each shot places an
/// effect at a random distance along a rotated axis and gives it a random velocity and gravity. It
/// also schedules the component's own removal. Static helpers add the component and preset its
/// origin, count, scale and speed.
/// </summary>
public class LogicBossVolcanParticle : ActorComponent {
    public Spawn actorAsSpawn;
    /// <summary>
    /// Counts the shots fired. It also serves as the metaSpawn random index for each shot's
    /// distance.
    /// </summary>
    private int i;

    public int x;
    public int y;
    public int numParticle;
    public float scale = 1;
    public float vyRandom = 16;
    public int vxDirection = 1;
    public bool withOppositeSide = true;

    public LogicBossVolcanParticle() : base() {

    }

    public override void start() {
        base.start();
        actorAsSpawn = actor as Spawn;
        // Bursts are scheduled once on start, so fields set by the addTo helpers have to be
        // assigned before the component starts.
        createParticleGroup1(numParticle);
    }


    public void createParticleGroup1(int count) {
        for (int j = 0; j < count; j++) {
            // Shot j fires at j*5 ticks. For example, with numParticle 4 the delays are 0, 5, 10
            // and 15, and with withOppositeSide set each delay fires a mirrored pair.
            TimerBasedOnMusic.addWaitCallbackToNewActor(actor, new Callback<int>(shootParticle1, vxDirection), j * 5);
            if (withOppositeSide) {
                TimerBasedOnMusic.addWaitCallbackToNewActor(actor, new Callback<int>(shootParticle1, -vxDirection), j * 5);
            }
        }
        TimerBasedOnMusic.addWaitCallbackToNewActor(actor, new Callback(destroyAndRemoveFromActor), i * 6);
    }

    private void shootParticle1(int direction) {
        float angle = ModelSideEnum.DOWN.getAngle() - 90;
        float cosAngle = MyMath.myCos(angle);
        float sinAngle = MyMath.mySin(angle) * -1;
        // The distance from the origin is a base of 20 plus 80 times a metaSpawn random factor.
        float randomDist = 80 * MyMath.randomFromMetaSpawn((actorAsSpawn as Spawn).metaSpawn, i) + 20;
        float x = this.x + direction * randomDist * MyMath.myCos(angle);
        float y = this.y + direction * randomDist * sinAngle;

        GameEffect ef1 = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_LAVA_PARTICLE_ANIM, x, y);

        float vx1 = direction * (2 + (MathFlash.random() * 3));
        // vy1 is the negative of vyRandom times one plus a random factor, so particles are always
        // thrown upward along the local axis before the rotation.
        float vy1 = (MathFlash.random()) * -vyRandom - vyRandom; ;
        ef1.renderComponent.animView.setScale(scale);

        ef1.physicComponent = PhysicComponent.addToActor(ef1);
        // The local (vx1, vy1) and the gravity are rotated by the angle derived from
        // ModelSideEnum.DOWN, so a change of side would turn the whole burst.
        ef1.physicComponent.vx = vx1 * cosAngle + vy1 * sinAngle;
        ef1.physicComponent.vy = vy1 * cosAngle + vx1 * sinAngle;
        ef1.physicComponent.gravX = 0.75f * sinAngle;
        ef1.physicComponent.gravY = 0.75f * cosAngle;
        LogicDestroyOutsideOfCamBounds.addToActor(ef1);

        i++;
    }

    static public LogicBossVolcanParticle addTo(Actor actor) {
        LogicBossVolcanParticle lbvp = new LogicBossVolcanParticle();
        actor.addComponent(lbvp);
        return lbvp;
    }

    static public LogicBossVolcanParticle addToBossMoving(Actor actor) {
        LogicBossVolcanParticle lbvp = LogicBossVolcanParticle.addTo(actor);

        // The origin leads the actor by 4 updates of its horizontal speed. For example, with vx 10
        // the origin is px+40, and particles fly back with direction -1.
        lbvp.x = (int)(actor.px + actor.physicComponent.vx * 4);
        lbvp.y = (int)actor.py;
        lbvp.numParticle = 4;
        lbvp.scale = 0.25f;
        lbvp.vyRandom = 8;
        lbvp.withOppositeSide = false;
        lbvp.vxDirection = actor.physicComponent.vx > 0 ? -1 : 1;
        return lbvp;
    }

    static public LogicBossVolcanParticle addToSmall(Actor actor) {
        LogicBossVolcanParticle lbvp = LogicBossVolcanParticle.addTo(actor);

        lbvp.x = (int)actor.px;
        // The small and splash presets both start 50 below the actor. Splash doubles the count to
        // 8 and raises scale and vyRandom.
        lbvp.y =(int)( actor.py + 50);
        lbvp.numParticle = 4;
        lbvp.scale = 0.5f;
        lbvp.vyRandom = 4;
        return lbvp;
    }

    static public LogicBossVolcanParticle addToSplash(Actor actor) {
        LogicBossVolcanParticle lbvp = LogicBossVolcanParticle.addTo(actor);

        lbvp.x = (int)actor.px;
        lbvp.y = (int)(actor.py + 50);
        lbvp.numParticle = 8;
        lbvp.scale = 0.75f;
        lbvp.vyRandom = 8;
        return lbvp;
    }
}
