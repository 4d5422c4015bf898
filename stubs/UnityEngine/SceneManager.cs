// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity is not here). The scenes are editor data
// that did not come with the game: loading one ends the current scene (its objects not kept by
// DontDestroyOnLoad are destroyed); the host then plays the new scene's part (it creates the entry).
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene(int sceneBuildIndex) {
			Debug.Log("SceneManager.LoadScene(" + sceneBuildIndex + ")");
			foreach (GameObject go in new List<GameObject>(GameObject.all)) {
				if (!Object.kept.Contains(go)) Object.Destroy(go);
			}
		}
	}
}
