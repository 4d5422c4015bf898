// Stands in for the engine's CallbackTimerEffect: calls a function or callback after a wait in milliseconds of game time.
using System;
using UnityEngine;

namespace Assets.src.com.galdetra.effect {
	public class CallbackTimerEffect : ActorComponent {
		// Below this rate a timer that must not wait forever still runs on (a paused or stopped game).
		protected const float MIN_SPEED_IF_NOT_WAITING_FOREVER = 0.1f;

		public Callback callback;
		public float timeToWait;
		public float timeWaited;
		public bool relativeToGameSpeed = true;
		// When false the wait goes on (at least at a tenth of the rate) even while the game speed is 0.
		public bool waitForever = true;
		public bool isLoop;

		public CallbackTimerEffect() {
		}

		public override void update() {
			base.update();
			float speed = 1f;
			if (relativeToGameSpeed) {
				speed = GameSpeed.getSpeed();
				if (!waitForever && speed < MIN_SPEED_IF_NOT_WAITING_FOREVER) speed = MIN_SPEED_IF_NOT_WAITING_FOREVER;
			}
			timeWaited += Time.deltaTime * 1000f * speed;
			if (timeWaited >= timeToWait) complete();
		}

		// Calls now, as if the wait were over.
		public void quickComplete() {
			if (destroyed) return;
			complete();
		}

		void complete() {
			if (isLoop) {
				timeWaited = 0;
			} else {
				destroyAndRemoveFromActor();
			}
			if (callback != null) callback.call();
		}

		public static CallbackTimerEffect addWaitCallFctToActor(Actor actor, Action fct, float timeInMs, bool waitForever = true) {
			return addWaitCallbackToActor(actor, new Callback(fct), timeInMs, waitForever);
		}

		public static CallbackTimerEffect addWaitCallbackToActor(Actor actor, Callback callback, float timeInMs, bool waitForever = true) {
			CallbackTimerEffect timer = new CallbackTimerEffect();
			timer.init(actor, callback, timeInMs, waitForever);
			return timer;
		}

		protected void init(Actor actor, Callback pCallback, float timeInMs, bool pWaitForever) {
			callback = pCallback;
			timeToWait = timeInMs;
			waitForever = pWaitForever;
			actor.addComponent(this);
		}
	}
}

namespace Assets.src.com.jsb.effect {
	// The same timer, reached through this namespace by the files that import it.
	public class CallbackTimerEffect : Assets.src.com.galdetra.effect.CallbackTimerEffect {
		public CallbackTimerEffect() {
		}

		public static new CallbackTimerEffect addWaitCallFctToActor(Actor actor, Action fct, float timeInMs, bool waitForever = true) {
			return addWaitCallbackToActor(actor, new Callback(fct), timeInMs, waitForever);
		}

		public static new CallbackTimerEffect addWaitCallbackToActor(Actor actor, Callback callback, float timeInMs, bool waitForever = true) {
			CallbackTimerEffect timer = new CallbackTimerEffect();
			timer.init(actor, callback, timeInMs, waitForever);
			return timer;
		}
	}
}
