// Stands in for the engine's FlashAnimationView: shows one animation in a container, plays its frames each update and fires its frame callbacks and sounds.
using System;
using System.Collections.Generic;
using flash.display;

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class FlashAnimationView {
		public DisplayObjectContainer parentVisual;
		public FlashAnimation anim;
		// The null animation until one is set (callers compare it before any setAnim).
		public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.NULL;

		public float x;
		public float y;
		public float scaleX = 1f;
		public float scaleY = 1f;
		public float rotation;

		// Frames a second; timeBased plays them on game time, else one update is a sixtieth of a second.
		public float fps = 60f;
		public bool timeBased = true;
		public bool isLooping = true;
		// Times the animation went from its last frame back to the first.
		public int loops;
		// False: update leaves the frame callbacks alone (checkOnFrameCallbacks still fires them).
		public bool checkCallback = true;
		// True: update also plays the timelines of the clips inside the animation.
		public bool controlChildrenTimeLineRecursively;
		public bool destroyed;

		List<FlashAnimationViewCallback> callbacks = new List<FlashAnimationViewCallback>();
		List<Callback> endCallbacks = new List<Callback>();
		float frameTime;
		int lastCheckedFrame;

		public FlashAnimationView(DisplayObjectContainer pParentVisual) {
			parentVisual = pParentVisual;
		}

		// The clip shown, placed at the view's position.
		public MovieClip visual {
			get { return anim; }
		}

		public bool isPlaying {
			get { return anim != null && anim.isPlaying; }
			set { if (value) play(); else stop(); }
		}

		public bool hasAnim() {
			return anim != null && modelAnim != null && !modelAnim.isNull;
		}

		// Shows the animation from its first frame; the same animation again is left as it is. The frame and end callbacks
		// of the animation replaced go with it (a looping attack's callbacks fire until another animation is set).
		public void setAnim(ModelFlashAnimation pModelAnim) {
			if (pModelAnim != null && anim != null && pModelAnim.isEquals(modelAnim)) return;
			int index = -1;
			DisplayObjectContainer container = parentVisual;
			if (anim != null) {
				if (anim.parent != null) {
					container = anim.parent;
					index = container.getChildIndex(anim);
				}
				removeAnim();
				callbacks.Clear();
				endCallbacks.Clear();
			}
			modelAnim = pModelAnim;
			loops = 0;
			frameTime = 0;
			lastCheckedFrame = 0;
			if (pModelAnim == null || pModelAnim.isNull) return;
			anim = AnimationManager.createAnimation(pModelAnim);
			anim.drivingView = this;
			anim.gotoAndPlay(1);
			for (int i = 0; i < callbacks.Count; i++) anim.ensureFrame(callbacks[i].frame);
			if (container != null) {
				if (index >= 0) container.addChildAt(anim, index);
				else container.addChild(anim);
			}
			refresh();
		}

		void removeAnim() {
			if (anim == null) return;
			if (anim.drivingView == this) anim.drivingView = null;
			if (anim.parent != null) anim.parent.removeChild(anim);
			anim = null;
		}

		public void setScale(float s) {
			scaleX = s;
			scaleY = s;
		}

		// Hands the view's position, scale and rotation to the animation.
		public void refresh() {
			if (anim == null) return;
			anim.x = x;
			anim.y = y;
			anim.scaleX = scaleX;
			anim.scaleY = scaleY;
			anim.rotation = rotation;
		}

		// Plays the frames due since the last update (stopping on the last one unless looping), firing the callbacks of each frame reached.
		public void update() {
			if (anim == null || destroyed) return;
			refresh();
			if (checkCallback) checkOnFrameCallbacks();
			frameTime += fps * (timeBased ? UnityEngine.Time.deltaTime : 1f / 60f);
			// The small margin keeps float error from dropping a whole frame at 60 fps.
			int steps = (int)(frameTime + 0.0001f);
			frameTime -= steps;
			for (int i = 0; i < steps && anim != null && anim.isPlaying; i++) {
				stepFrame();
				if (controlChildrenTimeLineRecursively) advanceChildren(anim);
				if (anim != null && checkCallback) checkOnFrameCallbacks();
				// Once its last frame's callbacks have run (one there may give a blank more frames), a non-looping animation stops.
				if (anim != null && !isLooping && anim.currentFrame >= anim.totalFrames) anim.stop();
			}
		}

		void stepFrame() {
			if (anim.currentFrame >= anim.totalFrames) {
				if (!isLooping) {
					anim.stop();
					return;
				}
				loops++;
			}
			anim.advanceFrame();
		}

		static void advanceChildren(DisplayObjectContainer c) {
			for (int i = 0; i < c.children.Count; i++) {
				MovieClip mc = c.children[i] as MovieClip;
				if (mc == null) continue;
				if (mc.updateInternal) mc.advanceFrame();
				advanceChildren(mc);
			}
		}

		// Fires the callbacks of the current frame (once per frame reached) and, on the last frame, the end callbacks.
		public void checkOnFrameCallbacks() {
			if (anim == null) return;
			int frame = anim.currentFrame;
			if (frame == lastCheckedFrame) return;
			lastCheckedFrame = frame;
			FlashAnimation shown = anim;
			FlashAnimationViewCallback[] list = callbacks.ToArray();
			for (int i = 0; i < list.Length; i++) {
				FlashAnimationViewCallback c = list[i];
				if (frame < c.frame) c.firedPast = false;
				if (c.frame == frame || (c.sameFrameOrGreater && frame >= c.frame && !c.firedPast)) {
					c.firedPast = true;
					if (!c.repeat) callbacks.Remove(c);
					if (c.callback != null) c.callback.call();
					if (anim != shown) return;
				}
			}
			if (frame >= anim.totalFrames && endCallbacks.Count > 0) {
				Callback[] ends = endCallbacks.ToArray();
				endCallbacks.Clear();
				for (int i = 0; i < ends.Length; i++) ends[i].call();
			}
		}

		public void addCallbackOnFrame(Callback callback, int frame) {
			callbacks.Add(new FlashAnimationViewCallback(callback, frame, false));
			if (anim != null) anim.ensureFrame(frame);
		}

		public void addCallbackOnFrameSameFrameOrGreater(Callback callback, int frame) {
			FlashAnimationViewCallback c = new FlashAnimationViewCallback(callback, frame, false);
			c.sameFrameOrGreater = true;
			callbacks.Add(c);
			if (anim != null) anim.ensureFrame(frame);
		}

		public void addCallbackOnFrameRepeat(Callback callback, int frame, bool sameFrameOrGreater = false) {
			FlashAnimationViewCallback c = new FlashAnimationViewCallback(callback, frame, true);
			c.sameFrameOrGreater = sameFrameOrGreater;
			callbacks.Add(c);
			if (anim != null) anim.ensureFrame(frame);
		}

		// Called once, when the animation reaches its last frame.
		public void addEndCallback(Callback callback) {
			endCallbacks.Add(callback);
		}

		// The sound plays once, when the animation reaches the frame.
		public void registerSound(int frame, ModelSound sound) {
			addCallbackOnFrame(new Callback<ModelSound>(playSound, sound), frame);
		}

		static void playSound(ModelSound sound) {
			JukeBox.playSound(sound);
		}

		public int getCurrentFrame() {
			return anim == null ? 1 : anim.currentFrame;
		}

		public int getNbFrames() {
			return anim == null ? 1 : anim.totalFrames;
		}

		public bool isOnLastFrame() {
			return anim != null && anim.currentFrame >= anim.totalFrames;
		}

		// The blank clip of a missing animation has art past any frame the view is sent to (up to BLANK_FRAMES, longer
		// than the game drives a clip by frame number): a spawn synced to its timeline goes on through its frames and ends
		// on the blank's last frame once its outro has run there.
		public const int BLANK_FRAMES = 240;

		void ensureBlankFrames(int frame) {
			if (anim.isPlaceholder && frame >= anim.totalFrames && frame < BLANK_FRAMES) anim.ensureFrame(frame + 1);
		}

		public void gotoAndPlay(int frame) {
			if (anim == null) return;
			ensureBlankFrames(frame);
			anim.gotoAndPlay(frame);
			lastCheckedFrame = 0;
		}

		public void gotoAndStop(int frame) {
			if (anim == null) return;
			ensureBlankFrames(frame);
			anim.gotoAndStop(frame);
			lastCheckedFrame = 0;
		}

		public void gotoAndStopLastFrame() {
			if (anim == null) return;
			anim.gotoAndStop(anim.totalFrames);
			lastCheckedFrame = 0;
		}

		public void gotoAndPlayRandomFrame() {
			if (anim != null) gotoAndPlay(UnityEngine.Random.Range(1, anim.totalFrames + 1));
		}

		public void play() {
			if (anim != null) anim.play();
		}

		public void stop() {
			if (anim != null) anim.stop();
		}

		// Plays (or stops) the clip and every clip inside it.
		public void recurPlay(MovieClip mc) {
			if (mc != null) recur(mc, true);
		}

		public void recurStop(MovieClip mc) {
			if (mc != null) recur(mc, false);
		}

		static void recur(MovieClip mc, bool playing) {
			if (playing) mc.play(); else mc.stop();
			for (int i = 0; i < mc.children.Count; i++) {
				MovieClip child = mc.children[i] as MovieClip;
				if (child != null) recur(child, playing);
			}
		}

		// Moves the animation to another container, keeping the view.
		public void addChildOnNewParent(DisplayObjectContainer newParent) {
			parentVisual = newParent;
			if (anim != null) newParent.addChild(anim);
		}

		public void sendToBack() {
			if (anim != null && anim.parent != null) anim.parent.addChildAt(anim, 0);
		}

		public void sendToTop() {
			if (anim != null && anim.parent != null) anim.parent.addChild(anim);
		}

		public void destroyAnimation() {
			removeAnim();
			modelAnim = null;
		}

		public void destroy() {
			destroyed = true;
			removeAnim();
			callbacks.Clear();
			endCallbacks.Clear();
		}

		// Adds to found the clips under mc (at any depth) made from one of the given symbols.
		public static VectorFlash<DisplayObject> getChildOfClassesString(MovieClip mc, VectorFlash<string> classNames, VectorFlash<DisplayObject> found) {
			collectOfClasses(mc, classNames, found);
			return found;
		}

		static void collectOfClasses(DisplayObjectContainer c, VectorFlash<string> classNames, VectorFlash<DisplayObject> found) {
			for (int i = 0; i < c.children.Count; i++) {
				MovieClip child = c.children[i] as MovieClip;
				if (child == null) continue;
				if (classNames.Contains(child.className)) found.push(child);
				collectOfClasses(child, classNames, found);
			}
		}
	}
}
