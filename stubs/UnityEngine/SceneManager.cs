// A stand-in of the Unity engine: scenes by name. The host builds a scene's objects when
// sceneLoaded is raised.
using System;

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager {
		private static string active = "";
		internal static string pending;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadScene(string sceneName) {
			pending = sceneName;
		}

		public static Scene GetActiveScene() {
			return new Scene { name = active };
		}

		internal static void Activate(string sceneName) {
			active = sceneName;
			pending = null;
			if (sceneLoaded != null)
				sceneLoaded(GetActiveScene(), LoadSceneMode.Single);
		}

		internal static void Reset() {
			active = "";
			pending = null;
			sceneLoaded = null;
		}
	}
}
