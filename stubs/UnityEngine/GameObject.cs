// Stand-in for UnityEngine.GameObject (Unity is not here): a named holder of components.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
	}

	public sealed class GameObject : Object {
		private readonly List<Component> components = new List<Component>();
		/// <summary>Every GameObject made and not destroyed, active or not.</summary>
		internal static readonly List<GameObject> all = new List<GameObject>();
		public bool isStatic;
		public bool activeSelf = true;
		public Transform transform { get; }

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb) PlayerLoop.Register(mb);
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		/// <summary>
		/// Unlike Unity, this finds only objects that hold a registered MonoBehaviour, and it finds
		/// inactive ones as well.
		/// </summary>
		public static GameObject Find(string name) {
			return PlayerLoop.FindGameObject(name);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public bool active {
			get { return activeSelf; }
			set { activeSelf = value; }
		}

		internal void RemoveComponent(Component c) {
			components.Remove(c);
			if (c is MonoBehaviour mb) PlayerLoop.Unregister(mb);
		}

		/// <summary>
		/// Unlike Unity's Instantiate, the copy gets new components with default field values, and
		/// the transform position is not copied.
		/// </summary>
		protected override Object CloneObject() {
			GameObject copy = new GameObject(name + "(Clone)") { isStatic = isStatic };
			foreach (Component c in components) if (!(c is Transform)) copy.AddComponent(c.GetType());
			return copy;
		}

		internal override void OnDestroyObject() {
			all.Remove(this);
			foreach (Component c in components) if (c is MonoBehaviour mb) PlayerLoop.Unregister(mb);
		}
	}
}
