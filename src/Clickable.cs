using UnityEngine;

/// <summary>
/// The start of every "Arrive" and "Click" job: the host's mouse calls Click.
/// </summary>
public class Clickable : MonoBehaviour {
	public bool Disabled;

	/// <summary>
	/// Where the player walks to, where it is not the object itself.
	/// </summary>
	public Transform WalkToPoint;

	/// <summary>
	/// Sends ("Click", action) at once; if that is not handled, the player under control walks
	/// here and sends ("Arrive", action); if that is not handled either, the player shrugs.
	/// Ignored while Disabled or while a script blocks control.
	/// </summary>
	public void Click(string action) {
		if (Disabled || Director.BlockControl || Send("Click", action))
			return;
		Vector3 point = (WalkToPoint != null ? WalkToPoint : transform).position;
		Player.Current.walker.WalkTo(point.x, point.y, Directions.None, () => {
			if (!Send("Arrive", action))
				Player.FireEvent("Shrug");
		});
	}

	private bool Send(string type, string action) {
		IHandleEvents handler = GetComponent<IHandleEvents>();
		return handler != null && handler.HandleEvent(type, action) == EventResponse.Handled;
	}
}
