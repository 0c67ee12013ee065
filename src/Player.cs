using UnityEngine;

/// <summary>
/// A character the game moves: Dropsy, Eughh or Birdy. Dropsy and Eughh are kept across scene
/// loads; any other player goes with its scene.
/// </summary>
public class Player : MonoBehaviour {
	public static Dropsy Dropsy;
	public static Eughh Eughh;

	/// <summary>
	/// The player under control.
	/// </summary>
	public static Player Current;

	public Walker walker;
	public AnimationManager manager;

	/// <summary>
	/// The Player on the object named "Birdy".
	/// </summary>
	public static Player Birdy {
		get {
			GameObject birdy = GameObject.Find("Birdy");
			return birdy == null ? null : birdy.GetComponent<Player>();
		}
	}

	public bool Enabled {
		get { return gameObject.activeSelf; }
	}

	protected virtual void Awake() {
		walker = GetComponent<Walker>();
		manager = GetComponent<AnimationManager>();
		if (this is Dropsy || this is Eughh)
			DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// The player under control plays its custom animation of that name now.
	/// </summary>
	public static void FireEvent(string name) {
		Current.manager.PlayCustom(name);
	}

	public void EnqueueShrug() {
		Director.Enqueue(manager.ScriptedPlayCustom("Shrug"));
	}

	public void EnqueueScared() {
		Director.Enqueue(manager.ScriptedPlayCustom("Scared"));
	}

	public void EnqueueNo() {
		Director.Enqueue(manager.ScriptedPlayCustom("No"));
	}
}
