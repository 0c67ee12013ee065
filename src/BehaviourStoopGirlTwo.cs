/*
 * Drives the other stoop girl, who shares the signature flags with the record store version. Until
 * one of them has asked for a signature, she calls Dropsy a scary clown and he sighs. Once asked,
 * she repeats her request; once she holds the signed tape, she is friendly and hugs in place
 * without a walk to a hug point.
 */
using UnityEngine;

public class BehaviourStoopGirlTwo : MonoBehaviour, IHandleEvents {
	Walker walker;
	AnimationManager manager;
	public Sprite GiveSignature;

	void Start() {
		walker = this.gameObject.GetComponent<Walker>();
		manager = this.gameObject.GetComponent<AnimationManager>();
	}

	void Update() {
	}

	public EventResponse HandleEvent(string type, string action) {
		// The signed tape is accepted whatever the flags say; the flags only shape Talk and Hug.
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
				Player.Dropsy.manager.PlayCustom("Hug Success Side");
				manager.PlayCustom("Hug");
			}),
			2.5,
			ScriptEvent.Do(delegate() {
				// The inventory and flags change only in this last step, after the hug gap, so
				// both flags flip together.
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
		} else if (Flags.StoopGirlAskedForSignature) {
			Director.Enqueue(
				Dialogue2.ScriptPlay("Get Bassist Signature", this.gameObject)
			);
		} else {
			Director.Enqueue(
				Dialogue2.ScriptPlay("Scary Clown", this.gameObject),
				Player.Dropsy.walker.ScriptTurnTo(Directions.DownRight, delegate() {
					Player.Dropsy.manager.PlayCustom("Sad Sigh");
					Dropsy.SoundSad();
				})
			);
		}
	}

	private void Hug() {
		if (Flags.StoopGirlHasSignature) {
			Director.Enqueue(
				ScriptEvent.Do(delegate(){
					Player.Dropsy.manager.PlayCustom("Hug Success Side");
					manager.PlayCustom("Hug");
				}),
				3.0
			);
		} else if (Flags.StoopGirlAskedForSignature) {
			Director.Enqueue(
				Dialogue2.ScriptPlay("Get Bassist Signature", this.gameObject)
			);
		} else {
			Director.Enqueue(
				Dialogue2.ScriptPlay("Scary Clown", this.gameObject),
				Player.Dropsy.walker.ScriptTurnTo(Directions.DownRight, delegate(){
					Player.Dropsy.manager.PlayCustom("Sad Sigh");
					Dropsy.SoundSad();
				})
			);
		}
	}
}
