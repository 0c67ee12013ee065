/*
 * Answers clicks with a yell line and hugs with paired hug animations, both queued through
 * Director.
 */
using UnityEngine;


public class BehaviourFBIGuy : MonoBehaviour, IHandleEvents {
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
			Dialogue2.ScriptPlay("Yell", this.gameObject)
		);
	}

	private void Hug() {
		Director.Enqueue(
			ScriptEvent.Do(delegate(){
				// The hug flag is set in the callback given to Dropsy's PlayCustom, not when the
				// step is queued.
				Player.Dropsy.manager.PlayCustom("Hug Success Side", delegate() {
					Flags.HuggedFBIGuy = true;
				});
				this.gameObject.GetComponent<AnimationManager>().PlayCustom("Hug");
			}),
			0.1
		);
	}
}
