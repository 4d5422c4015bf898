// Stands in for the 2D toolkit's tk2dCamera (a camera plug-in): the one camera that draws the screen, made when first asked for.
using UnityEngine;

public class tk2dCamera : Behaviour {
	static tk2dCamera instance;

	public static tk2dCamera Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject("tk2dCamera");
				go.AddComponent<Camera>();
				instance = go.AddComponent<tk2dCamera>();
			}
			return instance;
		}
	}

	// The Unity camera on the same GameObject (its background colour is what the screen is cleared to).
	public Camera ScreenCamera {
		get { return GetComponent<Camera>(); }
	}
}
