/*
 * Routes arrival events on the alien character to four queued scenes: talk, hug, buying the call
 * with a coin, and handing over rings. Hugs are refused until the rings scene sets
 * Flags.DropsyHasGivenRings. After that, both hug routes walk Dropsy to the hug point found at
 * Start and play the paired hug animations. The coin and rings routes take the item out of the
 * inventory at once and run the rest through Director.
 */
using UnityEngine;

public class BehaviourAlienDude : MonoBehaviour, IHandleEvents {
	Walker walker;
	AnimationManager manager;
	public Sprite CoinSprite;
	public Sprite RingsSprite;

	private Transform hugpoint;

	void Start() {
		walker = this.gameObject.GetComponent<Walker>();
		manager = this.gameObject.GetComponent<AnimationManager>();

		// The point is looked up by name, so the scene needs an object called AlienDudeHugPoint
		// when Start runs.
		hugpoint = GameObject.Find("AlienDudeHugPoint").transform;
	}

	public EventResponse HandleEvent(string type, string action) {
		if (type == "Arrive" && action == "Click") {
			Talk();
		} else if (type == "Arrive" && action == "Hug") {
			Hug();
		} else if (type == "Arrive" && action.Contains("Coin") && !Flags.BoughtAlienCall) {
			ReceiveCoin(action);
		} else if (type == "Arrive" && action == "Rings") {
			ReceiveRings();
		} else {
			return EventResponse.Unhandled;
		}
		return EventResponse.Handled;
	}

	private void Talk() {
		Director.Enqueue(
			Dialogue2.ScriptPlay("Buy An Alien Call?", this.gameObject)
		);
	}

	private void Hug() {
		if (Flags.DropsyHasGivenRings) {
			Director.Enqueue(
				Player.Dropsy.walker.ScriptWalkTo(hugpoint.position.x, hugpoint.position.y, Directions.None),
				ScriptEvent.Do(delegate(){
					Player.Dropsy.manager.PlayCustom("Hug Success Side");
					manager.PlayCustom("Hug");
				})
			);
		} else {
			Director.Enqueue(
				Dialogue2.ScriptPlay("Dislike Dropsy", this.gameObject),
				Player.Dropsy.walker.ScriptTurnTo(Directions.DownRight, delegate () {
					Player.Dropsy.manager.PlayCustom("Sad Sigh");
					Dropsy.SoundSad();
				})
			);
		}
	}

	private void ReceiveCoin(string coinName) {
		Inventory.Remove(coinName);
		// The flag is set before the queued steps run, so a second coin that arrives while the
		// scene plays is no longer taken.
		Flags.BoughtAlienCall = true;
		Dropsy dropsy = Player.Dropsy;
		Director.Enqueue(
			ScriptEvent.Do(delegate() {
				dropsy.GiveObject(CoinSprite);
			}).Until(dropsy.manager.NotPlayingCustom),
			Dialogue2.ScriptPlay("Give Alien Call", this.gameObject),
			ScriptEvent.Do(delegate() {
				Inventory.Add("Alien Call", true);
				SoundPlayer.Play("Audio/Sounds/UISounds/incidental-inventory");
			})
		);
	}

	private void ReceiveRings() {
		Inventory.Remove("Rings");
		Dropsy dropsy = Player.Dropsy;
		Director.Enqueue(
			ScriptEvent.Do(delegate() {
				dropsy.GiveObject(RingsSprite);
			}).Until(dropsy.manager.NotPlayingCustom),
			Dialogue2.ScriptPlay("Give Me Rings?", this.gameObject),
			Player.Dropsy.walker.ScriptWalkTo(hugpoint.position.x, hugpoint.position.y, Directions.None),
			ScriptEvent.Do(delegate() {
				Player.Dropsy.manager.PlayCustom("Hug Success Side");
				manager.PlayCustom("Hug");
				Flags.DropsyHasGivenRings = true;
				Flags.HuggedAlienDude = true;
			})
		);
	}
}
