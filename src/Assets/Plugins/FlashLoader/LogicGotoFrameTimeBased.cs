/*
 * Plays a movie clip frame by frame toward a target frame over time, where one frame lasts a 60
 * fps tick divided by speed. setFrameTogo records the current frame as the start and sizes the
 * timer from the frame distance. Each update turns timer progress into a frame, fires
 * callbackOnReach while the target frame is shown, and can hide the clip on its first or last
 * frame. quickGoto sets start and target to the same frame so that later updates hold the clip
 * still.
 */
using UnityEngine;

namespace Assets.Plugins.FlashLoader {
    class LogicGotoFrameTimeBased : ActorComponent {

        public Callback callbackOnReach;

        private int frameTogo;

        private int frameStart;
        public MovieClip visualMc;

        public bool invisibleOnLastFrame;
        public bool invisibleOnFirstFrame;
        public bool autoSetVisible = true;

        SimpleTimerTimeBased simpleTimer;

        /// <summary>
        /// The value is one 60 fps frame in seconds, not milliseconds; setFrameTogo multiplies it
        /// by 1000.
        /// </summary>
        const float ONE_FRAME_IN_MS = 1f / 60f;

        int frameDelta;
        internal float speed;

        public LogicGotoFrameTimeBased(int pFrame, MovieClip pVisualMc, float pSpeed) {
            this.frameTogo = pFrame;
            this.visualMc = pVisualMc;
            simpleTimer = new SimpleTimerTimeBased();
            this.speed = pSpeed;
            this.setFrameTogo(frameTogo);
        }



        public void setFrameTogo(int pFrame) {
            frameTogo = pFrame;
            frameStart = visualMc.currentFrame;
            frameDelta = frameTogo - frameStart;
            // For example, going from frame 1 to frame 31 at speed 1 gives 30 × (1/60) × 1000 =
            // 500 ms, and speed 2 gives 250 ms. A backward target makes the duration negative, so
            // the sign is flipped below; the delta itself stays negative.
            simpleTimer.waitMaxInMs = (frameDelta * ONE_FRAME_IN_MS) * 1000f / speed;
            if (simpleTimer.waitMaxInMs < 0f) {
                simpleTimer.waitMaxInMs *= -1f;
            }
            simpleTimer.reset();
        }

        public override void update() {
            base.update();
            if (visualMc == null) return;
            simpleTimer.update();

            // Progress 0.5 over a delta of 30 starting from frame 1 gives frame 16, and a
            // completed timer lands on the target.
            int nextFrm = frameStart + MathFlash.floorInt(simpleTimer.getPrctCompleted() * frameDelta);

            visualMc.gotoAndStop(nextFrm);

            // This is checked on every update, so a callback that is not cleared fires again on
            // each update the clip stays on the target.
            if (visualMc.currentFrame == frameTogo) {
                if (callbackOnReach != null) {
                    // The callback is saved first so that one which sets a new callbackOnReach
                    // during call() keeps the new one instead of having it cleared.
                    Callback c = callbackOnReach;
                    callbackOnReach.call();
                    if (c == callbackOnReach) {
                        callbackOnReach = null;
                    }
                }
            }

            if (autoSetVisible) {
                visualMc.visible = shouldBeVisible();
            }
        }

        private bool shouldBeVisible() {
            if (invisibleOnLastFrame && visualMc.currentFrame >= visualMc.totalFrames) return false;
            if (invisibleOnFirstFrame && visualMc.currentFrame <= 1) return false;
            return true;
        }

        /// <summary>
        /// Jumps straight to the frame and pins the tween there, so the next update keeps the
        /// clip on it.
        /// </summary>
        public void quickGoto(int pFrame) {
            this.frameTogo = pFrame;
            this.quickGoto();
        }

        public void quickGoto() {
            frameStart = frameTogo;
            frameDelta = 0;
            visualMc.gotoAndStop(frameTogo);
        }

        internal bool isOnLastFrame() {
            return visualMc.currentFrame == visualMc.totalFrames;
        }

        public bool isOnFrame() {
            return visualMc.currentFrame == frameTogo;
        }

        internal void setFrameToLast() {
            setFrameTogo(visualMc.totalFrames);
        }
    }
}
