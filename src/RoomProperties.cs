using UnityEngine.SceneManagement;

public static class RoomProperties {
	public static string CurrentSceneName {
		get { return SceneManager.GetActiveScene().name; }
	}

	/// <summary>
	/// The scene left by the last SceneBridge.ChangeToScene; empty at first.
	/// </summary>
	public static string PreviousSceneName { get; internal set; } = "";
}
