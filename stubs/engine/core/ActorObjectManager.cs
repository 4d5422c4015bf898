// Stands in for the engine's ActorObjectManager: the list of actors that one part of the game updates each frame.
using System;

public class ActorObjectManager {
	public string debugName;
	// False: update leaves the actors alone.
	public bool enabled = true;
	public VectorFlash<Actor> actorList = new VectorFlash<Actor>();

	public ActorObjectManager() {
	}

	public void add(Actor actor) {
		if (actor == null || actorList.Contains(actor)) return;
		actorList.Add(actor);
	}

	public void remove(Actor actor) {
		actorList.Remove(actor);
	}

	// Starts the actors added since the last call (those that nobody started by hand).
	public void startNewChildren() {
		Actor[] list = actorList.ToArray();
		for (int i = 0; i < list.Length; i++) {
			Actor a = list[i];
			if (!a.started && !a.destroyed) {
				a.start();
				a.started = true;
			}
		}
	}

	// One frame: new actors start, then every enabled actor updates in the order it was added;
	// destroyed actors leave the list.
	public void update() {
		if (!enabled) return;
		startNewChildren();
		Actor[] list = actorList.ToArray();
		for (int i = 0; i < list.Length; i++) {
			Actor a = list[i];
			if (a.destroyed || !a.started || !a.enabled) continue;
			a.update();
		}
		removeDestroyed();
	}

	void removeDestroyed() {
		for (int i = actorList.Count - 1; i >= 0; i--) {
			if (actorList[i].destroyed) actorList.RemoveAt(i);
		}
	}

	public void refresh() {
		Actor[] list = actorList.ToArray();
		for (int i = 0; i < list.Length; i++) {
			if (!list[i].destroyed) list[i].refresh();
		}
	}

	public void refreshAll() {
		refresh();
	}

	// Refreshes the actors of that class (or a subclass).
	public void refreshAll(Type type) {
		Actor[] list = actorList.ToArray();
		for (int i = 0; i < list.Length; i++) {
			if (!list[i].destroyed && type.IsInstanceOfType(list[i])) list[i].refresh();
		}
	}

	public void destroyAll() {
		Actor[] list = actorList.ToArray();
		actorList.Clear();
		for (int i = 0; i < list.Length; i++) {
			if (!list[i].destroyed) list[i].destroy();
		}
	}

	// Destroys the actors of that class (or a subclass); the others stay.
	public void destroyAll(Type type) {
		Actor[] list = actorList.ToArray();
		for (int i = 0; i < list.Length; i++) {
			Actor a = list[i];
			if (!type.IsInstanceOfType(a)) continue;
			actorList.Remove(a);
			if (!a.destroyed) a.destroy();
		}
	}

	public void destroy() {
		destroyAll();
	}

	// Destroys every actor but those whose doNotDestroyFlag is set, which stay in the list.
	public void destroyExceptFlagged() {
		Actor[] list = actorList.ToArray();
		for (int i = 0; i < list.Length; i++) {
			Actor a = list[i];
			if (a.doNotDestroyFlag) continue;
			actorList.Remove(a);
			if (!a.destroyed) a.destroy();
		}
	}

	public Actor findActorByName(string name) {
		for (int i = 0; i < actorList.Count; i++) {
			if (!actorList[i].destroyed && actorList[i].name == name) return actorList[i];
		}
		return null;
	}

	public Actor getFirst(Type type) {
		for (int i = 0; i < actorList.Count; i++) {
			if (!actorList[i].destroyed && type.IsInstanceOfType(actorList[i])) return actorList[i];
		}
		return null;
	}

	public ActorComponent getFirstComponent(Type type) {
		for (int i = 0; i < actorList.Count; i++) {
			if (actorList[i].destroyed) continue;
			ActorComponent c = actorList[i].getComponent(type);
			if (c != null) return c;
		}
		return null;
	}

	public int getNumNotDestroyed() {
		int num = 0;
		for (int i = 0; i < actorList.Count; i++) {
			if (!actorList[i].destroyed) num++;
		}
		return num;
	}

	public void enableAll(bool b) {
		for (int i = 0; i < actorList.Count; i++) actorList[i].enabled = b;
	}

	public bool hasInstanceOf(Type type) {
		return getFirst(type) != null;
	}

	public VectorFlash<Actor> appendAllInstanceOf(Type type, VectorFlash<Actor> list) {
		for (int i = 0; i < actorList.Count; i++) {
			if (!actorList[i].destroyed && type.IsInstanceOfType(actorList[i])) list.Add(actorList[i]);
		}
		return list;
	}

	public VectorFlash<ActorComponent> appendAllInstanceOfComponent(Type type, VectorFlash<ActorComponent> list) {
		for (int i = 0; i < actorList.Count; i++) {
			if (!actorList[i].destroyed) actorList[i].getComponentList(type, list);
		}
		return list;
	}
}
