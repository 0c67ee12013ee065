/*
 * Answers clicks on the volunteer with a friendly line, and hugs with paired hug animations queued
 * through Director.
 */
using UnityEngine;

public class BehaviourVolunteerHappy : MonoBehaviour, IHandleEvents {
	Walker walker;
	AnimationManager manager;

	void Start() {
		walker = this.gameObject.GetComponent<Walker>();
		manager = this.gameObject.GetComponent<AnimationManager>();
	}

	public EventResponse HandleEvent(string type, string action) {
		if (type == "Arrive" && action == "Click") {
			Talk();
		} else if (type == "Arrive" && action == "Hug") {
			Hug();
		} else {
			return EventResponse.Unhandled;
		}
		return EventResponse.Handled;
	}

	private void Talk() {
		Director.Enqueue(
			Dialogue2.ScriptPlay("Dropsy Is Cool", this.gameObject)
		);
	}

	private void Hug() {
		Director.Enqueue(
			ScriptEvent.Do(delegate(){
				// Flags.HuggedVolunteer is set from the callback given to Dropsy's hug animation,
				// not when the step is queued.
				Player.Dropsy.manager.PlayCustom("Hug Success Side", delegate() {
					Flags.HuggedVolunteer = true;
				});
				manager.PlayCustom("Hug");
			})
		);
	}
}
