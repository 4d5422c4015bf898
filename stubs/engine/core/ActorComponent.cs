// Stands in for the engine's ActorComponent: a piece of behaviour that an Actor starts and updates.

public class ActorComponent {
	// Frames that the fades to black last.
	public const int NUM_FRAME_TO_BLACK = Actor.NUM_FRAME_TO_BLACK;

	public Actor actor;
	public bool enabled = true;
	public bool started;
	public bool destroyed;

	public ActorComponent() {
	}

	// Called once, before the first update, by the actor (or by hand).
	public virtual void start() {
		started = true;
	}

	public virtual void update() {
	}

	public virtual void refresh() {
	}

	public virtual void destroy() {
		destroyed = true;
	}

	public virtual void destroyAndRemoveFromActor() {
		if (!destroyed) destroy();
		if (actor != null) actor.removeComponent(this);
	}
}
