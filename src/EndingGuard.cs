/*
 * Handles the guard in the ending: a click plays his line directly rather than through the
 * Director queue, and a hug plays his and Dropsy's hug animations.
 */
using UnityEngine;

public class EndingGuard : MonoBehaviour, IHandleEvents {
	private AnimationManager manager;

	void Start() {
		manager = GetComponent<AnimationManager>();
	}

	public EventResponse HandleEvent(string type, string action) {
		if (type == "Arrive" && action == "Click") {
			Dialogue2.Play("King Dropsy",  this.gameObject);
		} else if (type == "Arrive" && action == "Hug") {
			Hug();
		} else {
			return EventResponse.Unhandled;
		}
		return EventResponse.Handled;
	}

	private void Hug() {
		Director.Enqueue(
			ScriptEvent.Do(delegate() {
				manager.PlayCustom("Hug");
				Player.Dropsy.manager.PlayCustom("Hug Success Side");
			}).Until(Player.Dropsy.manager.NotPlayingCustom).Finally(delegate() {
				// Runs once Dropsy's custom animation has ended, stopping the guard's hug pose.
				manager.StopCustom();
			})
		);
	}
}
