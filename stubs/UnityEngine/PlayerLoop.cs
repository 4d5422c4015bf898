// Stand-in for Unity's player loop (Unity is not here): Awake when a behaviour is added, Start before its
// first Update, Update every frame, Invoke'd methods when their time comes; Time advances 1/60 s a frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class PlayerLoop {
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		private static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		public const float FRAME_TIME = 1f / 60f;
		public static int exceptionCount { get; private set; }

		internal static void Register(MonoBehaviour mb) {
			behaviours.Add(mb);
			Call(mb, "Awake");
		}

		internal static void Unregister(MonoBehaviour mb) {
			if (behaviours.Remove(mb)) Call(mb, "OnDestroy");
			invokes.RemoveAll(i => i.target == mb);
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay) {
			invokes.Add((target, method, Time.time + delay));
		}

		internal static void CancelInvoke(MonoBehaviour target, string method) {
			invokes.RemoveAll(i => i.target == target && i.method == method);
		}

		internal static GameObject FindGameObject(string name) {
			foreach (MonoBehaviour mb in behaviours) if (mb.gameObject.name == name) return mb.gameObject;
			return null;
		}

		/// <summary>Runs one frame: Start for new behaviours, due Invokes, Update, then advances Time.</summary>
		public static void RunFrame() {
			foreach (MonoBehaviour mb in behaviours.ToArray()) {
				if (mb.enabled && started.Add(mb)) Call(mb, "Start");
			}
			foreach (var inv in invokes.ToArray()) {
				if (inv.time <= Time.time && invokes.Remove(inv)) Call(inv.target, inv.method);
			}
			foreach (MonoBehaviour mb in behaviours.ToArray()) {
				if (mb.enabled && behaviours.Contains(mb)) Call(mb, "Update");
			}
			Time.Advance(FRAME_TIME);
		}

		/// <summary>Calls a message method by name, as Unity does, whatever its access, on the class or a base.</summary>
		private static void Call(MonoBehaviour mb, string method) {
			for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) {
					try {
						m.Invoke(mb, null);
					} catch (TargetInvocationException e) {
						// As in Unity, an exception is logged and the loop goes on.
						exceptionCount++;
						Console.Error.WriteLine(e.InnerException);
					}
					return;
				}
			}
		}
	}
}
