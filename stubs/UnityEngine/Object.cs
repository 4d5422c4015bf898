// Stand-in for UnityEngine.Object (Unity is not here): names, Instantiate, Destroy, DontDestroyOnLoad.
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name { get; set; }

		public static T Instantiate<T>(T original) where T : Object {
			return (T)original.CloneObject();
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			T copy = Instantiate(original);
			if (copy is GameObject go) {
				go.transform.position = position;
				go.transform.rotation = rotation;
			}
			return copy;
		}

		public static void Destroy(Object obj) {
			if (obj != null) obj.OnDestroyObject();
		}

		public static void DontDestroyOnLoad(Object target) {
			kept.Add(target);
		}

		/// <summary>Objects kept across scene loads (there is one scene here).</summary>
		internal static readonly HashSet<Object> kept = new HashSet<Object>();

		protected virtual Object CloneObject() {
			return (Object)MemberwiseClone();
		}

		internal virtual void OnDestroyObject() {
		}

		public override string ToString() {
			return name;
		}
	}
}
