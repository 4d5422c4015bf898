/// <summary>
/// Each update sets a spawn's Flash animation frame from its timeline's time instead of letting it
/// play freely. The timeline phase picks the frame: 1 before the warning, a ramp up to
/// frameToStrike during the warning, then frameToStrike advancing at 60 fps and capped at
/// frameToIdle, then frameToOutro onward once idle time is complete. After each frame change it may
/// destroy the actor, either on the animation's last frame or when the time is over a second before
/// the warning starts.
/// </summary>
public class LogicSyncRenderWithTimeline : ActorComponent {

	public int frameToStrike;
	public int frameToIdle;
	public int frameToOutro;
	public Spawn actorAsSpawn;
	public bool optimized;
	private FlashAnimationView animView;

	public bool destroyActorOnEnd = true;
	public bool destroyActorIfFarFromBeginning = true;
	

	public LogicSyncRenderWithTimeline(int pFrameToStrike, int pFrameToIdle, int pFrameToOutro) {
		frameToStrike = pFrameToStrike;
		frameToIdle = pFrameToIdle;
		frameToOutro = pFrameToOutro;
	}

	public override void start() {
		base.start();
		actorAsSpawn = actor as Spawn;
		animView = actorAsSpawn.renderComponent.animView;
		animView.gotoAndPlay(1);
	}

	public override void update() {
		base.update();
		refresh();
	}

	public override void refresh() {
		base.refresh();
		// animView is only set in start, so nothing runs before then.
		if(!started) return;
		refreshFrame();
		checkForDestroyOnEnd();
		checkForDestroyOnBeginning();
	}

	private void refreshFrame() {
		// When optimized is set, the frame freezes once the strike time is reached, and idle and
		// outro frames are never shown.
		if(optimized && actorAsSpawn.timeline.isWarningTimeComplete()) {
			return;
		}
		int frame = getFrameOfAnim(actorAsSpawn.timeline.getTimeMs());
		this.animView.gotoAndStop(frame);	
		this.animView.checkOnFrameCallbacks();
	}


	private void checkForDestroyOnBeginning() {
		if(actor.destroyed) return;
		if(!this.destroyActorIfFarFromBeginning) return;
		// A delta below -1000 means the time is more than 1000 ms before the warning start.
		if (this.actorAsSpawn.timeline.getDeltaFromWarning() < -1000) {
			actor.destroy();
		}
	}

	private void checkForDestroyOnEnd() {
		if(actor.destroyed) return;
		if(!this.destroyActorOnEnd) return;
		if (this.animView.isOnLastFrame()) {
			actor.destroy();
		}
	}

	public int getFrameOfAnim(float timeInMusic) {
		int frame = 1;
		if (actorAsSpawn.timeline.isBeforeWarning()) {
            frame = 1;
		} else if (actorAsSpawn.timeline.isInWarningTime()) {
            frame = getFrameWhenWarning(timeInMusic);
		} else if (actorAsSpawn.timeline.isInIdleTime()) {
            frame = getFrameWhenIdle(timeInMusic);
		} else if (actorAsSpawn.timeline.isIdleTimeComplete()) {
            frame = getFrameWhenOutro(timeInMusic);
		}
		return frame;
	}

    public int getFrameWhenWarning(float timeInMusic) {
        MetaSpawn metaSpawn = this.actorAsSpawn.metaSpawn;
        float deltaTime = (timeInMusic - metaSpawn.getTimeline().timeWithWarning()) / metaSpawn.getTimeline().warningAsNumber();
        // With frameToStrike 11, a 500 ms warning and a time 250 ms into it, deltaTime is 0.5 and
        // the frame is ceil(10 * 0.5) + 1 = 6. At the warning start the frame is 1.
        int frame = (MathFlash.ceilInt((frameToStrike - 1) * deltaTime)) + 1;
        return frame;
    }

    public int getFrameWhenIdle(float timeInMusic) {
        float delta = timeInMusic - actorAsSpawn.metaSpawn.getTimeline().time();
        // Converts elapsed ms to frames at 60 per second. For example, 250 ms past the strike
        // gives 15 frames.
        int deltaFrame = MathFlash.floorInt((delta / 1000) * 60);
        int frame = frameToStrike + deltaFrame;
        if (frame >= frameToIdle) frame = frameToIdle;
        return frame;
    }

    public int getFrameWhenOutro(float timeInMusic) {
        float delta = timeInMusic - this.actorAsSpawn.metaSpawn.getTimeline().timeAfterOutro();
        int deltaFrame = MathFlash.floorInt((delta / 1000)* 60);
        int frame = this.frameToOutro + deltaFrame;
        return frame;
    }

    public static LogicSyncRenderWithTimeline addToActor(Spawn actor, int pFrameToStrike, int pFrameToIdle, int pFrameToOutro) {
		LogicSyncRenderWithTimeline l = new LogicSyncRenderWithTimeline(pFrameToStrike, pFrameToIdle, pFrameToOutro);
		actor.addComponent(l);
		l.actorAsSpawn = actor;
		return l;
	}
}
