// Stands in for the engine's actor and component pools: destroyed objects kept for reuse.
using System.Collections.Generic;

public class ActorPool<T> where T : Actor {
	Stack<T> m_items = new Stack<T>();

	public int Size {
		get { return m_items.Count; }
	}

	// Keeps a (destroyed) actor for reuse; its OnPool runs.
	public void Pool(T actor) {
		if (actor == null || m_items.Contains(actor)) return;
		actor.OnPool();
		m_items.Push(actor);
	}

	// Takes a pooled actor back (null when the pool is empty); its OnUnPool runs.
	public T Unpool() {
		if (m_items.Count == 0) return null;
		T actor = m_items.Pop();
		actor.OnUnPool();
		return actor;
	}
}

public class ActorComponentPool<T> where T : ActorComponent {
	Stack<T> m_items = new Stack<T>();

	public int Size {
		get { return m_items.Count; }
	}

	public void Pool(T component) {
		if (component == null || m_items.Contains(component)) return;
		m_items.Push(component);
	}

	// Takes a pooled component back (null when the pool is empty), alive again and not started.
	public T Unpool() {
		if (m_items.Count == 0) return null;
		T component = m_items.Pop();
		component.destroyed = false;
		component.started = false;
		component.enabled = true;
		return component;
	}
}
