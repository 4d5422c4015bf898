// Stands in for the engine's CallbackGroup: a list of callbacks called together.
using System.Collections.Generic;

public class CallbackGroup {
	List<Callback> m_callbacks = new List<Callback>();

	public void addCallback(Callback callback) {
		if (callback != null) m_callbacks.Add(callback);
	}

	public void removeCallback(Callback callback) {
		m_callbacks.Remove(callback);
	}

	public void clear() {
		m_callbacks.Clear();
	}

	// Calls each callback with its bound arguments, in the order they were added.
	public void call() {
		Callback[] list = m_callbacks.ToArray();
		for (int i = 0; i < list.Length; i++) list[i].call();
	}

	// Calls each callback with the given argument (callbacks that take no such argument are called plainly).
	public void callWithParams<T>(T param) {
		Callback[] list = m_callbacks.ToArray();
		for (int i = 0; i < list.Length; i++) {
			Callback<T> c = list[i] as Callback<T>;
			if (c != null) c.callWithParams(param);
			else list[i].call();
		}
	}
}
