// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (Unity is not here). The player loop
// that calls their Awake, Start, Update and Invoke'd methods is PlayerLoop.
namespace UnityEngine {
	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		/// <summary>A component destroyed on its own leaves its GameObject.</summary>
		internal override void OnDestroyObject() {
			if (gameObject != null) gameObject.RemoveComponent(this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>Calls the named method of this behaviour after time seconds of game time.</summary>
		public void Invoke(string methodName, float time) {
			PlayerLoop.AddInvoke(this, methodName, time);
		}

		public void CancelInvoke(string methodName) {
			PlayerLoop.CancelInvoke(this, methodName);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}
}
