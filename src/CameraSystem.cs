using UnityEngine;

/// <summary>
/// Where the camera looks. It follows a transform, jumping there or panning; while
/// ActiveInCutscene is false it keeps still as long as a Director script runs, until the next
/// scene change.
/// </summary>
public class CameraSystem : MonoBehaviour {
	private const float PanSpeed = 150f;
	private static CameraSystem instance;
	private static Transform target;
	private static bool snapping;

	public static bool ActiveInCutscene = true;

	public static Vector3 Position { get; private set; }

	public static void Follow(Transform followed, bool snap = true) {
		if (instance == null) {
			GameObject camera = new GameObject("Camera System");
			DontDestroyOnLoad(camera);
			instance = camera.AddComponent<CameraSystem>();
		}
		target = followed;
		snapping = snap;
		if (snap)
			Position = followed.position;
	}

	/// <summary>
	/// Jumps there and keeps following.
	/// </summary>
	public static void SnapTo(Vector3 position) {
		Position = position;
	}

	void Update() {
		if (target != null && (ActiveInCutscene || !Director.BlockControl))
			Position = snapping ? target.position : Vector3.MoveTowards(Position, target.position, PanSpeed * Time.deltaTime);
	}
}
