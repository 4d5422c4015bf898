/// <summary>
/// Component that makes a spawn's "lavaPlatformMc" child shake and throws round spikes from that
/// clip's screen position. The spike size and offsets are drawn from the spawn's metaSpawn with an
/// offset that keeps increasing, which gives a fixed sequence of values for each spawn. Spikes
/// appear with a half-size, half-transparent effect, start at rest and fall at gravity 0.5.
/// </summary>
public class LavaPlatformParticle : ActorComponent {
    private Spawn boss;
    private int offset;
    /// <summary>
    /// The timer starts at 0 with waitMax 3, so the component throws a spike each time the timer
    /// completes, counting from its first update.
    /// </summary>
    private SimpleTimer simpleTimer = new SimpleTimer();
    private EffectShakeRotateUI effectShakeConstantRotate;
    private Point pTemp = new Point();

    public LavaPlatformParticle(Spawn pBoss) : base() {
        boss = pBoss;

        simpleTimer.wait = 0;
        simpleTimer.waitMax = 3;
        // The shake targets the first child of the platform clip, so the constructor requires the
        // spawn's animation to contain "lavaPlatformMc".
        effectShakeConstantRotate = EffectShakeRotateUI.addToActor(boss, lavaPlatformMc.getChildAt(0), 5);
        effectShakeConstantRotate.speedFadeRot = 1;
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

    /// <summary>
    /// offset goes up by three for each spike, one for size, one for x and one for y, so every draw
    /// reads a new metaSpawn index.
    /// </summary>
    private RoundSpikes throwShitFromPlatform() {
        RoundSpikes roundSpikes = new RoundSpikes();
        roundSpikes.size = MyMath.randomFromMetaSpawn(boss.metaSpawn, offset++) * 10 + 10;
        roundSpikes.hasFxOnStart = false;

        pTemp.x = 0;
        pTemp.y = 0;
        // The clip origin is converted from local space to the screen and then into world
        // coordinates relative to the camera's starting position, so spikes follow the clip as it
        // animates.
        pTemp = this.lavaPlatformMc.localToGlobal(pTemp);
        pTemp = CameraFlash.mainCamera.getCoordInWorldFromStartingPos((int)pTemp.x, (int)pTemp.y);
        // The x offset is a random factor times 120, shifted by -60, which spreads the spikes on
        // both sides of the clip origin.
        roundSpikes.px = pTemp.x + MyMath.randomFromMetaSpawn(boss.metaSpawn, offset++) * 120 - 60;
        roundSpikes.py = pTemp.y + MyMath.randomFromMetaSpawn(boss.metaSpawn, offset++) * 10;
        GameEffect ef = roundSpikes.createAppearFx();
        ef.renderComponent.animView.setScale(0.5f);
        ef.renderComponent.animView.anim.alpha = 0.5f;
        roundSpikes.physicComponent.vx = 0;
        roundSpikes.physicComponent.vy = 0;
        roundSpikes.physicComponent.gravY = 0.5f;
        return roundSpikes;
    }

    public MovieClip lavaPlatformMc {
        get {
            return (MovieClip)boss.renderComponent.animView.anim.getChildByName("lavaPlatformMc");
        }
    }

    public DisplayObject lavaMc {
        get {
            return boss.renderComponent.animView.anim.getChildByName("lavaMc") as DisplayObject;
        }
    }

}
