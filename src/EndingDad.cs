/*
 * Handles the dad in the ending: a click plays his line at once, without the Director queue, and a
 * hug turns Dropsy left and plays both hug animations.
 */
using UnityEngine;

public class EndingDad : MonoBehaviour, IHandleEvents {
	private AnimationManager manager;

	void Start() {
		manager = GetComponent<AnimationManager>();
	}

	public EventResponse HandleEvent(string type, string action) {
		if (type == "Arrive" && action == "Click") {
			Dialogue2.Play("Love Dropsy", this.gameObject);
		} else if (type == "Arrive" && action == "Hug") {
			Hug();
		} else {
			return EventResponse.Unhandled;
		}
		return EventResponse.Handled;
	}

	private void Hug() {
		Director.Enqueue(
			Player.Dropsy.walker.ScriptTurnTo(Directions.Left),
			ScriptEvent.Do(delegate() {
				manager.PlayCustom("Hugged");
				Player.Dropsy.manager.PlayCustom("Hug Success Side");
			}).Until(Player.Dropsy.manager.NotPlayingCustom).Finally(delegate() {
				Flags.HuggedDad = true;
				manager.StopCustom();
			})
		);
	}
}
