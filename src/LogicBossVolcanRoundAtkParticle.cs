/// <summary>
/// Component that throws round spikes around the actor it is attached to whenever its 3-step timer
/// completes. The spike size and positions come from the given spawn's metaSpawn, using an offset
/// that keeps increasing. Each spike inherits half of the actor's horizontal speed and falls at
/// gravity 0.5.
/// </summary>
public class LogicBossVolcanRoundAtkParticle : ActorComponent {
    private Spawn boss;
    private int offset;
    private SimpleTimer simpleTimer = new SimpleTimer();

    public LogicBossVolcanRoundAtkParticle(Spawn pBoss) : base() {
        boss = pBoss;
        simpleTimer.wait = 0;
        simpleTimer.waitMax = 3;
    }

    public override void update() {
        base.update();
        checkToThrowShit();
    }

    private void checkToThrowShit() {
        simpleTimer.update();
        if (!simpleTimer.isCompleted()) {
            return;
        }
        simpleTimer.reset();

        throwShitFromPlatform();
    }

    private RoundSpikes throwShitFromPlatform() {
        RoundSpikes roundSpikes = new RoundSpikes();
        // Each spike consumes three metaSpawn indices, so the sequence stays fixed for a given
        // spawn.
        roundSpikes.size = MyMath.randomFromMetaSpawn(boss.metaSpawn, offset++) * 10 + 10;
        roundSpikes.hasFxOnStart = false;
        // x is spread by a random factor times 60, shifted by -30, and y by up to 10 times a
        // random factor, all around the carrying actor.
        roundSpikes.px = actor.px + MyMath.randomFromMetaSpawn(boss.metaSpawn, offset++) * 60 - 30;
        roundSpikes.py = actor.py + MyMath.randomFromMetaSpawn(boss.metaSpawn, offset++) * 10;
        GameEffect ef = roundSpikes.createAppearFx();
        ef.renderComponent.animView.setScale(0.5f);
        ef.renderComponent.animView.anim.alpha = 0.5f;
        // Half of the actor's horizontal speed makes the spikes trail a moving boss, not fall
        // straight down.
        roundSpikes.physicComponent.vx = actor.physicComponent.vx * 0.5f;
        roundSpikes.physicComponent.vy = 0;
        roundSpikes.physicComponent.gravY = 0.5f;
        return roundSpikes;
    }
}
