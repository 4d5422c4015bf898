// Stands in for the engine's Callback family: a function with its bound arguments, called later.
using System;

public class Callback {
	Action m_fct;

	public Callback() {
	}

	public Callback(Action fct) {
		m_fct = fct;
	}

	public virtual void call() {
		if (m_fct != null) m_fct();
	}

	public void DoCallback() {
		call();
	}

	public virtual void Destroy() {
		m_fct = null;
	}
}

public class Callback<T> : Callback {
	Action<T> m_fct;
	T m_param;

	public Callback(Action<T> fct) {
		m_fct = fct;
	}

	public Callback(Action<T> fct, T arg0) {
		m_fct = fct;
		m_param = arg0;
	}

	public override void call() {
		if (m_fct != null) m_fct(m_param);
	}

	public void callWithParams(T param) {
		if (m_fct != null) m_fct(param);
	}

	public void invoke(T param) {
		callWithParams(param);
	}

	public override void Destroy() {
		m_fct = null;
		m_param = default(T);
	}
}

public class Callback<T1, T2> : Callback {
	Action<T1, T2> m_fct;
	T1 m_param1;
	T2 m_param2;

	public Callback(Action<T1, T2> fct) {
		m_fct = fct;
	}

	public Callback(Action<T1, T2> fct, T1 arg0, T2 arg1) {
		m_fct = fct;
		m_param1 = arg0;
		m_param2 = arg1;
	}

	public override void call() {
		if (m_fct != null) m_fct(m_param1, m_param2);
	}

	public void callWithParams(T1 param1, T2 param2) {
		if (m_fct != null) m_fct(param1, param2);
	}

	public override void Destroy() {
		m_fct = null;
		m_param1 = default(T1);
		m_param2 = default(T2);
	}
}

public class Callback<T1, T2, T3> : Callback {
	Action<T1, T2, T3> m_fct;
	T1 m_param1;
	T2 m_param2;
	T3 m_param3;

	public Callback(Action<T1, T2, T3> fct) {
		m_fct = fct;
	}

	public Callback(Action<T1, T2, T3> fct, T1 arg0, T2 arg1, T3 arg2) {
		m_fct = fct;
		m_param1 = arg0;
		m_param2 = arg1;
		m_param3 = arg2;
	}

	public override void call() {
		if (m_fct != null) m_fct(m_param1, m_param2, m_param3);
	}

	public void callWithParams(T1 param1, T2 param2, T3 param3) {
		if (m_fct != null) m_fct(param1, param2, param3);
	}

	public override void Destroy() {
		m_fct = null;
		m_param1 = default(T1);
		m_param2 = default(T2);
		m_param3 = default(T3);
	}
}

// A callback whose function returns a value; call() drops the value.
public class CallbackWithReturn<T> : Callback {
	Func<T> m_fct;

	public CallbackWithReturn(Func<T> fct) {
		m_fct = fct;
	}

	public T callWithReturn() {
		if (m_fct == null) return default(T);
		return m_fct();
	}

	public override void call() {
		callWithReturn();
	}

	public override void Destroy() {
		m_fct = null;
	}
}
