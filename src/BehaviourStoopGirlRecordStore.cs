/*
 * Runs the record store version of the stoop girl, who wants a signed tape. On the first click or
 * hug she hands Dropsy the blank Signature Tape and sets Flags.StoopGirlAskedForSignature. Until
 * the signed tape arrives she repeats her request; afterwards she is friendly and hugs. Hugs walk
 * Dropsy to the hug point found at Start before the hug animations play.
 */
using UnityEngine;

public class BehaviourStoopGirlRecordStore : MonoBehaviour, IHandleEvents {
	Walker walker;
	AnimationManager manager;
	public Sprite GiveSignature;

	private Transform hugpoint;

	void Start() {
		walker = this.gameObject.GetComponent<Walker>();
		manager = this.gameObject.GetComponent<AnimationManager>();

		// Found by name, so the scene needs a StoopGirl2HugPoint object at Start.
		hugpoint = GameObject.Find("StoopGirl2HugPoint").transform;
	}

	void Update() {
	}

	public EventResponse HandleEvent(string type, string action) {
		if (type == "Arrive" && action == "Signature Tape Signed") {
			GiveSignedTape();
		} else if (type == "Arrive" && action == "Click") {
			Talk();
		} else if (type == "Arrive" && action == "Hug") {
			Hug();
		} else {
			return EventResponse.Unhandled;
		}

		return EventResponse.Handled;
	}

	private void GiveSignedTape() {
		Director.Enqueue(
			ScriptEvent.Do(Player.Dropsy.GiveItem, "Signature Tape Signed")
				.Until(Player.Dropsy.manager.NotPlayingCustom),
			0.1f,
			Dialogue2.ScriptPlay("Bassist Signature?", this.gameObject),
			Dialogue2.ScriptPlay("Thank You!", this.gameObject),
			ScriptEvent.Do(delegate() {
				// The hug animations start from the callback passed to WalkTo rather than as a
				// queue step of their own.
				Player.Dropsy.walker.WalkTo(hugpoint.position.x, hugpoint.position.y, Directions.None, delegate() {
					Player.Dropsy.manager.PlayCustom("Hug Success Side");
					manager.PlayCustom("Hug");
				});
			}),
			3.0,
			ScriptEvent.Do(delegate() {
				// Inventory removal and both flags wait for this last step, so Talk and Hug keep
				// taking the request branches until the whole hand-over has run.
				Inventory.Remove("Signature Tape Signed");
				SoundPlayer.Play("Audio/Sounds/UISounds/incidental-puzzlesolve");
				Flags.HuggedStoopGirl2 = true;
				Flags.StoopGirlHasSignature = true;
			})
		);
	}

	private void Talk() {
		if (Flags.StoopGirlHasSignature) {
			Director.Enqueue(
				Dialogue2.ScriptPlay("Dropsy Is Awesome", this.gameObject)
			);
		} else if (!Flags.StoopGirlAskedForSignature) {
			Director.Enqueue(
				Dialogue2.ScriptPlay("OMG Bassist", this.gameObject),
				ScriptEvent.Do(delegate() {
					Inventory.Add("Signature Tape", true);
					SoundPlayer.Play("Audio/Sounds/UISounds/incidental-inventory");
				}),
				0.5f
			);
			// Set right after queuing rather than in a step, so a second click before the dialogue
			// ends already gets the reminder line and no second tape.
			Flags.StoopGirlAskedForSignature = true;
		} else {
			Director.Enqueue(
				Dialogue2.ScriptPlay("Get Bassist Signature", this.gameObject)
			);
		}
	}

	private void Hug() {
		if (Flags.StoopGirlHasSignature) {
			Director.Enqueue(
			ScriptEvent.Do(delegate() {
				Player.Dropsy.walker.WalkTo(hugpoint.position.x, hugpoint.position.y, Directions.None, delegate() {
					Player.Dropsy.manager.PlayCustom("Hug Success Side");
					manager.PlayCustom("Hug");
				});
			})
			);
		} else if (!Flags.StoopGirlAskedForSignature) {
			Director.Enqueue(
				Dialogue2.ScriptPlay("OMG Bassist", this.gameObject),
				ScriptEvent.Do(delegate() {
					Inventory.Add("Signature Tape", true);
					SoundPlayer.Play("Audio/Sounds/UISounds/incidental-inventory");
				}),
				0.5f
			);
			Flags.StoopGirlAskedForSignature = true;
		} else {
			Director.Enqueue(
				Dialogue2.ScriptPlay("Get Bassist Signature", this.gameObject)
			);
		}
	}
}
