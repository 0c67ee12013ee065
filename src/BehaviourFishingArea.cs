/*
 * Lets Dropsy fish at a spot by clicking it or using the rod on it, provided he owns the rod;
 * otherwise he shrugs. Two scenes hand out a one-time item, and the achievement check is queued
 * after any item step.
 */
using UnityEngine;

public class BehaviourFishingArea : MonoBehaviour, IHandleEvents {

	public EventResponse HandleEvent(string type, string action) {
		if (type == "Arrive" && (action == "Click" || action == "Fishing Rod")) {
			Fish();
		} else {
			return EventResponse.Unhandled;
		}
		return EventResponse.Handled;
	}

	private void Fish() {

		if (Flags.DropsyHasFishingRod) {
			// Records fishing per scene; for example, fishing in Red Clay South sets the flag
			// Fished Red Clay South.
			Flags.Set("Fished " + RoomProperties.CurrentSceneName, true);
			Director.Enqueue(
				Player.Dropsy.manager.ScriptedPlayCustom("Fishing")
			);

			if (RoomProperties.CurrentSceneName == "Road West D" && !Flags.DropsyHasNecklace) {
				Flags.DropsyHasNecklace = true;
				Director.Enqueue(
					ScriptEvent.Do(delegate() {
						Inventory.Add("Pearl Necklace", true);
						SoundPlayer.Play("Audio/Sounds/UISounds/incidental-discovery");
					})
				);
			}

			if (RoomProperties.CurrentSceneName == "Red Clay South" && !Flags.DropsyHasLiveFish) {
				Flags.DropsyHasLiveFish = true;
				Director.Enqueue(
					ScriptEvent.Do(delegate() {
						Inventory.Add("Live Fish", true);
						SoundPlayer.Play("Audio/Sounds/UISounds/incidental-discovery");
					})
				);
			}

			Director.Enqueue(
				ScriptEvent.Do(delegate() {
					Achievements.CheckClownFish();
				})
			);
		} else {
			Player.FireEvent("Shrug");
		}
	}
}
