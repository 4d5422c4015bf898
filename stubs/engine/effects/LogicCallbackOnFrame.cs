// Stands in for the engine's LogicCallbackOnFrame: calls back when a movie clip reaches a frame (or passes it).

public class LogicCallbackOnFrame : ActorComponent {
	public Callback callback;
	public int frame;
	// When true the frame passes without a call.
	public bool mute;
	public global::flash.display.MovieClip anim;
	// When true the call comes on the first frame at or past the one asked for (once, until the clip goes back before it).
	public bool hasToTriggerWhenGreater;
	int lastFrame = -1;
	bool triggeredWhenGreater;

	public LogicCallbackOnFrame(Callback pCallback, int pFrame, bool mute, global::flash.display.MovieClip pAnim, bool pHasToTriggerWhenGreater = false) {
		callback = pCallback;
		frame = pFrame;
		this.mute = mute;
		anim = pAnim;
		hasToTriggerWhenGreater = pHasToTriggerWhenGreater;
		// A blank clip (missing art) gets the frame asked for and one after it, so that it is reached before the clip ends.
		if (pAnim != null && pAnim.isPlaceholder) pAnim.ensureFrame(pFrame + 1);
	}

	public override void update() {
		base.update();
		if (anim == null) return;
		int current = anim.currentFrame;
		bool trigger;
		if (hasToTriggerWhenGreater) {
			if (current < frame) triggeredWhenGreater = false;
			trigger = current >= frame && !triggeredWhenGreater;
			if (trigger) triggeredWhenGreater = true;
		} else {
			trigger = current == frame && lastFrame != current;
		}
		lastFrame = current;
		if (!trigger || mute) return;
		if (callback != null) callback.call();
	}

	public static LogicCallbackOnFrame addCallbackOnFrame(Actor actor, Callback callback, int frame, global::flash.display.MovieClip anim) {
		LogicCallbackOnFrame logic = new LogicCallbackOnFrame(callback, frame, false, anim);
		actor.addComponent(logic);
		return logic;
	}

	public static LogicCallbackOnFrame addCallbackOnFrame(Actor actor, System.Action fct, int frame, global::flash.display.MovieClip anim) {
		return addCallbackOnFrame(actor, new Callback(fct), frame, anim);
	}

	public static LogicCallbackOnFrame addCallbackOnFrameOrGreater(Actor actor, System.Action fct, int frame, global::flash.display.MovieClip anim) {
		return addCallbackOnFrameOrGreater(actor, new Callback(fct), frame, anim);
	}

	public static LogicCallbackOnFrame addCallbackOnFrameOrGreater(Actor actor, Callback callback, int frame, global::flash.display.MovieClip anim) {
		LogicCallbackOnFrame logic = new LogicCallbackOnFrame(callback, frame, false, anim, true);
		actor.addComponent(logic);
		return logic;
	}

	public static LogicCallbackOnFrame addSoundCallback(Actor actor, ModelSound sound, int frame, global::flash.display.MovieClip anim) {
		return addCallbackOnFrame(actor, new Callback<ModelSound>(JukeBox.playSoundNoReturn, sound), frame, anim);
	}
}

// Calls back when a movie clip reaches its last frame; removes itself then unless destroyOnTrigger is false.
public class LogicCallbackOnFrameEnd : ActorComponent {
	public Callback callback;
	public global::flash.display.MovieClip anim;
	public bool destroyOnTrigger = true;
	int lastFrame = -1;

	public LogicCallbackOnFrameEnd() {
	}

	public override void update() {
		base.update();
		if (anim == null) return;
		int current = anim.currentFrame;
		bool trigger = current >= anim.totalFrames && lastFrame != current;
		lastFrame = current;
		if (!trigger) return;
		if (destroyOnTrigger) destroyAndRemoveFromActor();
		if (callback != null) callback.call();
	}

	public static LogicCallbackOnFrameEnd addEndCallback(Actor actor, Callback callback, global::flash.display.MovieClip anim) {
		LogicCallbackOnFrameEnd logic = new LogicCallbackOnFrameEnd();
		logic.callback = callback;
		logic.anim = anim;
		actor.addComponent(logic);
		return logic;
	}
}
