// Stand-in for Steamworks.NET's Callback<T>: a registered handler for one kind of Steam callback struct.
using System;
using System.Collections.Generic;

namespace Steamworks {
	public sealed class Callback<T> : IDisposable where T : struct {
		public delegate void DispatchDelegate(T param);

		private static readonly List<Callback<T>> registered = new List<Callback<T>>();

		private DispatchDelegate m_Func;

		private Callback(DispatchDelegate func) {
			m_Func = func;
		}

		public static Callback<T> Create(DispatchDelegate func) {
			Callback<T> callback = new Callback<T>(func);
			registered.Add(callback);
			return callback;
		}

		public void Dispose() {
			registered.Remove(this);
			m_Func = null;
		}

		/// <summary>Hands a posted callback struct to every handler registered for its type, at once.</summary>
		internal static void Post(T param) {
			foreach (Callback<T> callback in registered.ToArray()) {
				if (callback.m_Func != null) callback.m_Func(param);
			}
		}
	}
}
