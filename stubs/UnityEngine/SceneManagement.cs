// Plain stand-in for the Unity engine, written for this project: scenes are not files here; the host
// builds each scene's objects when sceneLoaded is raised.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name { get; internal set; }
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager {

		static string activeScene = "";
		static string sceneToLoad;

		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene () {
			return new Scene { name = activeScene };
		}

		/// <summary>
		/// As in Unity, the load happens at the end of the frame.
		/// </summary>
		public static void LoadScene (string sceneName) {
			sceneToLoad = sceneName;
		}

		/// <summary>
		/// Every object of the old scene goes, then the host builds the new one.
		/// </summary>
		internal static void LoadPending () {
			if (sceneToLoad == null) {
				return;
			}
			activeScene = sceneToLoad;
			sceneToLoad = null;
			Engine.ClearScene ();
			if (sceneLoaded != null) {
				sceneLoaded (GetActiveScene (), LoadSceneMode.Single);
			}
		}

		internal static void Reset () {
			activeScene = "";
			sceneToLoad = null;
			sceneLoaded = null;
		}
	}
}
