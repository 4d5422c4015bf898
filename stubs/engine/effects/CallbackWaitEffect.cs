// Stands in for the engine's CallbackWaitEffect: calls a function or callback after a wait in frames of game time.
using System;

namespace Assets.src.com.galdetra.effect {
	public class CallbackWaitEffect : ActorComponent {
		// Below this rate a wait that must not last forever still runs on (a paused or stopped game).
		const float MIN_SPEED_IF_NOT_WAITING_FOREVER = 0.1f;

		public Callback callback;
		public float framesToWait;
		public float framesWaited;
		public bool relativeToGameSpeed = true;
		// When false the wait goes on (at least at a tenth of the rate) even while the game speed is 0.
		public bool waitForever = true;

		public CallbackWaitEffect() {
		}

		public override void update() {
			base.update();
			float speed = 1f;
			if (relativeToGameSpeed) {
				// A rewind runs game time backwards (a negative speed), yet its frames pass: the wait counts the speed's size.
				speed = Math.Abs(GameSpeed.getSpeed());
				if (!waitForever && speed < MIN_SPEED_IF_NOT_WAITING_FOREVER) speed = MIN_SPEED_IF_NOT_WAITING_FOREVER;
			}
			framesWaited += speed;
			if (framesWaited >= framesToWait) {
				destroyAndRemoveFromActor();
				if (callback != null) callback.call();
			}
		}

		public static CallbackWaitEffect addWaitCallFctToActor(Actor actor, Action fct, float frames) {
			return addWaitCallbackToActor(actor, new Callback(fct), frames);
		}

		public static CallbackWaitEffect addWaitCallFctToActor(Actor actor, Callback callback, float frames) {
			return addWaitCallbackToActor(actor, callback, frames);
		}

		public static CallbackWaitEffect addWaitCallbackToActor(Actor actor, Action fct, float frames) {
			return addWaitCallbackToActor(actor, new Callback(fct), frames);
		}

		public static CallbackWaitEffect addWaitCallbackToActor(Actor actor, Callback callback, float frames) {
			CallbackWaitEffect wait = new CallbackWaitEffect();
			wait.callback = callback;
			wait.framesToWait = frames;
			actor.addComponent(wait);
			return wait;
		}

		public static CallbackWaitEffect addWaitCallFctToActorRelatedToGameSpeed(Actor actor, Action fct, float frames, bool waitForever = true) {
			CallbackWaitEffect wait = addWaitCallbackToActor(actor, new Callback(fct), frames);
			wait.relativeToGameSpeed = true;
			wait.waitForever = waitForever;
			return wait;
		}
	}
}
