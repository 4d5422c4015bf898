/*
 * Supplies a clock in milliseconds and, for spawns, splits it into phases against their
 * MetaSpawnTimeline. TimelineComponent reads the jukebox music position when a music component was
 * captured, and otherwise uses time since Init plus offset. TimelineSpawnComponent compares that
 * time with the warning start, the strike and timeAfterOutro to answer phase checks, and fires
 * callbackOnStrike and callbackOnOutro once each when those points pass. It is recycled through a
 * pool: addToActor reuses a pooled instance after calling Init, and destroy returns it.
 */
using UnityEngine;
public class TimelineComponent : ActorComponent {
    /// <summary>
    /// Added to every jukebox position, so it shifts all music-based timelines together.
    /// </summary>
    public static float TIME_OFFSET = 0;

    public float timeAtStart;
    
    public bool basedOnJukebox = true;
    public bool basedOnJukeboxAndTimer = false;
    public float offset = 0;
    public JukeboxDynamicMusicComponent music;
	protected TimelineComponent() : base() {
        this.Init();
	}

    public void Init() {
        this.basedOnJukebox = true;
        this.basedOnJukeboxAndTimer = false;
        this.offset = 0;
        this.timeAtStart = FlashUtils.myGetTime();
        // Captures the music playing at Init; a later track change does not update this field.
        this.music = JukeBox.currentMusicComponent;
    }

    public override void destroy() {
        base.destroy();
        this.music = null;
    }

    public float getTimeMs() {
        float timeMs;
        if (this.basedOnJukebox && this.music != null) {
            timeMs = getJukeboxPosition();
            if (this.basedOnJukeboxAndTimer) {
                // With both flags set, the later of music and timer time wins. For example, music
                // at 900 ms and a timer at 1000 ms give 1000.
                timeMs = MathFlash.max(timeMs, getPositionBasedOntime());
            }
        } else {
            timeMs = getPositionBasedOntime();
        }
        return timeMs;
    }

    private float getPositionBasedOntime() {
        return FlashUtils.myGetTime() - timeAtStart + this.offset;
    }

    public float getJukeboxPosition() {
        DynamicMusic sfxDynamic = this.music.sfxViewDynamic;
        return sfxDynamic.position + TIME_OFFSET;
    }

    public static TimelineComponent addToActor(Actor actor) {
        TimelineComponent c = new TimelineComponent();
        actor.addComponent(c);
        return c;
    }

}
public class TimelineSpawnComponent : TimelineComponent {

	public Spawn actorAsSpawn;
    public Callback callbackOnStrike;
    public Callback callbackOnOutro;

	private TimelineSpawnComponent() : base() {
	}

    

	public override void destroy() {
        // The guard keeps a second destroy from pooling the same instance twice.
        if (destroyed) return;
        base.destroy();
        m_Pool.Pool(this);
	}

	public override void update() {
		base.update();
        if(isWarningTimeComplete() && callbackOnStrike != null) {
            callbackOnStrike.call();
            // Clearing the callback makes it fire once. If time is already past the strike on the
            // first update, it fires then.
            callbackOnStrike = null;
        }

        if (isIdleTimeComplete() && callbackOnOutro != null) {
            callbackOnOutro.call();
            callbackOnOutro = null;
        }
	}

	public float getDeltaFromWarning() {
		return this.getTimeMs() - this.metaSpawn.getTimeline().timeWithWarning();
	}

	public bool isBeforeWarningOrAfterOutro() {
		if (isBeforeWarning()) {
			return true;
		}
		if (isIdleTimeComplete()) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// For time t: before warning when t &lt; timeWithWarning, warning until time(), then idle
	/// until timeAfterOutro. With 1000, 1500 and 2000, t = 1600 is idle.
	/// </summary>
	public bool isBeforeWarning() {
		return this.getTimeMs() < this.metaSpawn.getTimeline().timeWithWarning();
	}
	public bool isInWarningTime() {
		if (isBeforeWarning()) return false;
		return this.getTimeMs() < this.metaSpawn.getTimeline().time();
	}

	/// <summary>
	/// This also returns true before the warning starts, so getFrameOfAnim checks isBeforeWarning
	/// first.
	/// </summary>
	public bool isInIdleTime() {
		if (isInWarningTime()) return false;
		return this.getTimeMs() < this.metaSpawn.getTimeline().timeAfterOutro();
	}

	public bool isWarningTimeComplete() {
		MetaSpawnTimeline t = this.metaSpawn.getTimeline();
		return this.getTimeMs() >= t.time();
	}
	
	public bool isIdleTimeComplete() {
		return this.getTimeMs() >= this.metaSpawn.getTimeline().timeAfterOutro();
	}

	public float getTimeLeftOutroPrct() {
		return getTimeLeftOutro() /  this.metaSpawn.getTimeline().outroAsNumber();
	}

	public float getTimeLeftOutro() {
		float timeLeft = this.metaSpawn.getTimeline().timeAfterOutro() - this.getTimeMs();
		// Clamped at 0 once the point passes. The Prct methods divide by the outro or warning
		// length, so 250 ms left of a 500 ms warning gives 0.5.
		if(timeLeft < 0) return 0;
		return timeLeft;
	}

	public float getTimeLeftWarningPrct() {
		return this.getTimeLeftWarning() / this.metaSpawn.getTimeline().warningAsNumber();
	}


	public float getTimeLeftWarning() {
		float timeLeft = this.metaSpawn.getTimeline().time() - this.getTimeMs();
		if(timeLeft < 0) return 0;
		return timeLeft;
	}

	public float getTimeSinceStrike() {
		float timeSinceStrike = this.getTimeMs() - this.metaSpawn.getTimeline().time();
		if(timeSinceStrike < 0) return 0;
		return timeSinceStrike;
	}

	public MetaSpawn metaSpawn {
		get {
			return actorAsSpawn.metaSpawn;
		}
	}

	public static TimelineSpawnComponent addToActor(Spawn actor) {
		// Unpool returning null means a new instance is built. A reused one needs Init to reset
		// its start time, flags, offset and music.
		TimelineSpawnComponent c = m_Pool.Unpool();
		if (c == null) {
			c = new TimelineSpawnComponent();
		} else {
			c.Init();
		}
		c.actorAsSpawn = actor;
		actor.addComponent(c);
		return c;
	}

	public static int PoolSize() {
        return m_Pool.Size;
    }

    static ActorComponentPool<TimelineSpawnComponent> m_Pool = new ActorComponentPool<TimelineSpawnComponent>();


}
