/*
 * Runs the first stoop girl, who rejects Dropsy until he gives her a flower.
 * Flags.GaveStoopGirlFlower is the switch: it picks the talk and hug branches, and Update swaps
 * her idle animation to Idle Happy while it is set. Flower queues the gift, her reaction and a
 * hug, and only then the inventory removal and the flag.
 */
using UnityEngine;

public class BehaviourStoopGirlOne : MonoBehaviour, IHandleEvents {
	Walker walker;
	AnimationManager manager;
	public Sprite GiveFlower;

	void Start() {
		walker = this.gameObject.GetComponent<Walker>();
		manager = this.gameObject.GetComponent<AnimationManager>();
	}

	void Update() {
		if (Flags.GaveStoopGirlFlower) {
			manager.IdleAnimation = "Idle Happy";
		}
	}

	public EventResponse HandleEvent(string type, string action) {
		if (type == "Arrive" && action == "Flower") {
			Flower();
		} else if (type == "Arrive" && action == "Click") {
			Talk();
		} else if (type == "Arrive" && action == "Hug") {
			Hug();
		} else {
			return EventResponse.Unhandled;
		}
		return EventResponse.Handled;
	}

	private void Flower() {
		// Set before queuing so that the Receive Flower line plays with the surprised talking
		// animation.
		manager.TalkingAnimation = "Surprised";
		Director.Enqueue(
			ScriptEvent.Do(Player.Dropsy.GiveItem, "Flower")
				.Until(Player.Dropsy.manager.NotPlayingCustom),
			0.5f,
			Dialogue2.ScriptPlay("Receive Flower", this.gameObject),
			ScriptEvent.Do(delegate() {
				manager.IdleAnimation = "Idle Happy";
			}),
			1.0,
			ScriptEvent.Do(delegate() {
				// HuggedStoopGirl1 is set from the callback given to Dropsy's hug animation.
				Player.Dropsy.manager.PlayCustom("Hug Success Side", delegate() {
					Flags.HuggedStoopGirl1 = true;
				});
				manager.PlayCustom("Hug");
			}),
			2.5f,
			ScriptEvent.Do(delegate() {
				Inventory.Remove("Flower");
				SoundPlayer.Play("Audio/Sounds/UISounds/incidental-puzzlesolve");
				Flags.GaveStoopGirlFlower = true;
			})
		);
	}

	private void Talk() {
		if (Flags.GaveStoopGirlFlower) {
			Director.Enqueue(
				Dialogue2.ScriptPlay("Like Clown", this.gameObject)
			);
		} else {
			Director.Enqueue(
				Dialogue2.ScriptPlay("Gross Clown", this.gameObject),
				Player.Dropsy.walker.ScriptTurnTo(Directions.DownLeft, delegate(){
					Player.Dropsy.manager.PlayCustom("Sad Sigh");
					Dropsy.SoundSad();
				})
			);
		}
	}

	private void Hug() {
		if (Flags.GaveStoopGirlFlower) {
			Director.Enqueue(
				ScriptEvent.Do(delegate(){
					Player.Dropsy.manager.PlayCustom("Hug Success Side");
					manager.PlayCustom("Hug");
				})
			);
		} else {
			// Swapped in for the refusal line and set back to Talk by the last queued step.
			manager.TalkingAnimation = "Hug Refuse";
			Director.Enqueue(
				Dialogue2.ScriptPlay("Hate Clowns", this.gameObject),
				Player.Dropsy.walker.ScriptTurnTo(Directions.DownLeft, delegate(){
					Player.Dropsy.manager.PlayCustom("Sad Sigh");
					Dropsy.SoundSad();
				}),
				ScriptEvent.Do(delegate(){
					manager.TalkingAnimation = "Talk";
				})
			);
		}
	}
}
