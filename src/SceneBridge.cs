using UnityEngine.SceneManagement;

public static class SceneBridge {
	/// <summary>
	/// The new scene becomes current at the end of the frame.
	/// </summary>
	public static void ChangeToScene(string name) {
		RoomProperties.PreviousSceneName = RoomProperties.CurrentSceneName;
		SceneManager.LoadScene(name);
	}
}
