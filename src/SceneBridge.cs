using UnityEngine.SceneManagement;

public static class SceneBridge {
	/// <summary>
	/// The new scene becomes current at the end of the frame; its camera moves in cutscenes until
	/// it says otherwise.
	/// </summary>
	public static void ChangeToScene(string name) {
		CameraSystem.ActiveInCutscene = true;
		RoomProperties.PreviousSceneName = RoomProperties.CurrentSceneName;
		SceneManager.LoadScene(name);
	}
}
