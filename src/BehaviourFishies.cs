/*
 * Handles the lonely fish: giving it a live fish brings in a second fish and sets
 * Flags.HuggedFishies, and that flag then picks its dialogue and hug response. Update ties the
 * second fish's renderer to the flag every frame, so the renderer follows the flag whatever set
 * it.
 */
using UnityEngine;

public class BehaviourFishies : MonoBehaviour, IHandleEvents {
	Walker walker;
	AnimationManager manager;

	GameObject fishtwo;

	void Awake() {
		walker = this.gameObject.GetComponent<Walker>();
		manager = this.gameObject.GetComponent<AnimationManager>();

		fishtwo = GameObject.Find("Fish Two");
	}

	void Update() {
		if (Flags.HuggedFishies) {
			fishtwo.GetComponent<SpriteRenderer>().enabled = true;
		} else {
			fishtwo.GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	public EventResponse HandleEvent(string type, string action) {
		if (type == "Arrive" && action == "Live Fish") {
			GiveFish();
		} else if (type == "Arrive" && action == "Click") {
			Director.Enqueue(
				Dialogue2.ScriptPlay((Flags.HuggedFishies) ? "Like Clown" : "So Lonely", this.gameObject)
				);
		} else if (type == "Arrive" && action == "Hug") {
			Hug();
		} else {
			return EventResponse.Unhandled;
		}
		return EventResponse.Handled;
	}

	private void GiveFish(){
		// The fish leaves the inventory at once; the flag and the reveal wait for the queued steps
		// after Dropsy's put-down animation.
		Inventory.Remove("Live Fish");
		Director.Enqueue(
			Player.Dropsy.manager.ScriptedPlayCustom("Put Down"),
			1f,
			ScriptEvent.Do(delegate() {
				Flags.HuggedFishies = true;
				fishtwo.GetComponent<SpriteRenderer>().enabled = true;
				fishtwo.GetComponent<AnimationController>().Play("Talk");
				Dialogue2.Play("Like Clown", this.gameObject);
			}),
			3.0,
			ScriptEvent.Do(delegate() {
				fishtwo.GetComponent<AnimationController>().Play("Idle Mask");
				manager.PlayCustom("Idle Mask");
				Player.Dropsy.manager.PlayCustom("Hug Fishies");
			}),
			2.0,
			ScriptEvent.Do(delegate() {
				// This last step returns the second fish to Idle and stops this fish's custom
				// animation, ending the masked hug pose begun two steps earlier.
				fishtwo.GetComponent<AnimationController>().Play("Idle");
				manager.StopCustom();
			})
		);
	}

	private void Hug() {
		if (Flags.HuggedFishies) {
			Director.Enqueue(
				ScriptEvent.Do(delegate() {
					fishtwo.GetComponent<AnimationController>().Play("Idle Mask");
					manager.PlayCustom("Idle Mask");
					Player.Dropsy.manager.PlayCustom("Hug Fishies");
				})
			);
		} else {
			Director.Enqueue(
				Dialogue2.ScriptPlay("So Lonely", this.gameObject)
			);
		}
	}
}
