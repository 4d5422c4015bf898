// Stands in for the engine's Actor: a game object that holds its components and updates them each frame.
using System;

public class Actor {
	// Frames that the fades to black last.
	public const int NUM_FRAME_TO_BLACK = 30;

	public string name;
	public float px;
	public float py;
	public bool enabled = true;
	public bool started;
	public bool destroyed;
	public bool doNotDestroyFlag;
	public RenderComponent renderComponent;
	public PhysicComponent physicComponent;
	public CollisionComponent collisionComponent;
	public VectorFlash<ActorComponent> components = new VectorFlash<ActorComponent>();

	public Actor() {
	}

	// Starts the components added so far (callers start an actor by hand to use its components at once).
	public virtual void start() {
		started = true;
		startNewComponents();
	}

	// Starts the components not started yet, then updates the enabled ones in the order they were added,
	// then drops the destroyed ones.
	public virtual void update() {
		if (destroyed) return;
		startNewComponents();
		ActorComponent[] list = components.ToArray();
		for (int i = 0; i < list.Length; i++) {
			ActorComponent c = list[i];
			if (c.actor != this || c.destroyed || !c.started || !c.enabled || !components.Contains(c)) continue;
			c.update();
			if (destroyed) return;
		}
		removeDestroyedComponents();
	}

	void startNewComponents() {
		ActorComponent[] list = components.ToArray();
		for (int i = 0; i < list.Length; i++) {
			ActorComponent c = list[i];
			if (c.actor != this || c.destroyed || c.started || !components.Contains(c)) continue;
			c.start();
			c.started = true;
			if (destroyed) return;
		}
	}

	void removeDestroyedComponents() {
		for (int i = components.Count - 1; i >= 0; i--) {
			if (components[i].destroyed) components.RemoveAt(i);
		}
	}

	// Hands px/py (and whatever else changed) on to the components, e.g. the render component's view.
	public virtual void refresh() {
		ActorComponent[] list = components.ToArray();
		for (int i = 0; i < list.Length; i++) {
			if (list[i].actor == this && !list[i].destroyed) list[i].refresh();
		}
	}

	public virtual void destroy() {
		if (destroyed) return;
		destroyed = true;
		ActorComponent[] list = components.ToArray();
		for (int i = 0; i < list.Length; i++) {
			if (list[i].actor == this && !list[i].destroyed) list[i].destroy();
		}
	}

	public void destroyAndRemoveAllComponent() {
		ActorComponent[] list = components.ToArray();
		components.Clear();
		for (int i = 0; i < list.Length; i++) {
			if (list[i].actor == this) {
				if (!list[i].destroyed) list[i].destroy();
			}
		}
	}

	// Destroys and removes the components of that class (or a subclass); the others stay.
	public void destroyAndRemoveAllComponent(Type type) {
		ActorComponent[] list = components.ToArray();
		for (int i = 0; i < list.Length; i++) {
			ActorComponent c = list[i];
			if (!type.IsInstanceOfType(c)) continue;
			components.Remove(c);
			if (c.actor == this && !c.destroyed) c.destroy();
		}
	}

	public virtual ActorComponent addComponent(ActorComponent component) {
		if (component == null) return null;
		if (component.actor != null && component.actor != this) component.actor.removeComponent(component);
		component.actor = this;
		if (!components.Contains(component)) components.Add(component);
		return component;
	}

	public void removeComponent(ActorComponent component) {
		if (component == null) return;
		components.Remove(component);
	}

	public T getComponent<T>() where T : ActorComponent {
		for (int i = 0; i < components.Count; i++) {
			ActorComponent c = components[i];
			if (c.actor == this && !c.destroyed && c is T t) return t;
		}
		return null;
	}

	public ActorComponent getComponent(Type type) {
		for (int i = 0; i < components.Count; i++) {
			ActorComponent c = components[i];
			if (c.actor == this && !c.destroyed && type.IsInstanceOfType(c)) return c;
		}
		return null;
	}

	public VectorFlash<ActorComponent> getComponentList(Type type, VectorFlash<ActorComponent> list) {
		if (list == null) list = new VectorFlash<ActorComponent>();
		for (int i = 0; i < components.Count; i++) {
			ActorComponent c = components[i];
			if (c.actor == this && !c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
		}
		return list;
	}

	public void setPos(float x, float y) {
		px = x;
		py = y;
		refresh();
	}

	// Called by ActorPool when the actor goes into the pool.
	public virtual void OnPool() {
	}

	// Called by ActorPool when the actor comes out of the pool: it lives again, with no components.
	public virtual void OnUnPool() {
		destroyAndRemoveAllComponent();
		destroyed = false;
		started = false;
		enabled = true;
	}
}
