/// <summary>
/// Shakes the first inner child of each movie-clip child of a visual, with a strength that rises
/// with the progress of an 80-unit timer. startShake removes any existing shake effects, adds new
/// ones and restarts the ramp. stopAllShake and destroy remove all the effects from the actor.
/// </summary>
class LogicShakeAllChild : ActorComponent {

    MovieClip visual;
    SimpleTimer simpleTimer;
    VectorFlash<EffectShakeConstantUI> list = new VectorFlash<EffectShakeConstantUI>();

    public LogicShakeAllChild(MovieClip pVisual) {
        this.visual = pVisual;
        simpleTimer = new SimpleTimer();
        simpleTimer.waitMax = 80;
    }

    public override void destroy() {
        base.destroy();
        destroyAllShake();
    }

    private void destroyAllShake() {
        while (list.length > 0) {
            EffectShakeConstantUI e = list.pop();
            e.destroyAndRemoveFromActor();
        }
    }

    public override void update() {
        base.update();
        this.simpleTimer.update();
        for (int i = 0; i < this.list.length; i++) {
            EffectShakeConstantUI e = this.list[i];
            // Force follows timer progress: 0 right after reset and 5 at the halfway point, on
            // both axes.
            e.shakeForceX = this.simpleTimer.getPrctCompleted() * 10;
            e.shakeForceY = this.simpleTimer.getPrctCompleted() * 10;
        }
    }

    public void stopAllShake() {
        destroyAllShake();
    }

    public void startShake() {
        initAllChild();
        simpleTimer.reset();
    }

    private void initAllChild() {
        // Existing effects are removed first, so calling startShake again does not stack shakes.
        destroyAllShake();
        for (int i = 0; i < visual.numChildren; i++) {
            DisplayObject d = visual.getChildAt(i);
            addChildShake(d);
        }
    }

    private void addChildShake(DisplayObject child) {
        MovieClip mc = child as MovieClip;
        // Children that are not movie clips are skipped, as are clips whose getChildAt(0) is null.
        if (mc == null) return;

        DisplayObject d = mc.getChildAt(0);
        if (d == null) return;

        EffectShakeConstantUI e = EffectShakeConstantUI.addToActorConstant(this.actor, d, 0, 0);
        list.push(e);
    }
}
