// Stand-in for Steamworks.NET's Callback<T>: a registered handler for one kind of Steam callback struct.
using System;
using System.Collections.Generic;

namespace Steamworks {
	public sealed class Callback<T> : IDisposable where T : struct {
		public delegate void DispatchDelegate(T param);

		private static readonly List<Callback<T>> registered = new List<Callback<T>>();

		private DispatchDelegate m_Func;
		/// <summary>The user whose game registered the handler: it hears its callbacks as that user.</summary>
		private CSteamID owner;

		private Callback(DispatchDelegate func) {
			m_Func = func;
			owner = SteamUser.GetSteamID();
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

		/// <summary>
		/// Hands a posted callback struct to every handler registered for its type, at once, each acting as the user
		/// that registered it (as each user's own game would run it); the poster acts as itself again afterwards.
		/// </summary>
		internal static void Post(T param) {
			CSteamID poster = SteamUser.GetSteamID();
			try {
				foreach (Callback<T> callback in registered.ToArray()) {
					if (callback.m_Func == null) continue;
					SteamUser.current = callback.owner;
					callback.m_Func(param);
				}
			} finally {
				SteamUser.current = poster;
			}
		}
	}
}
