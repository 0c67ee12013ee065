/*
 * Handles a grave where two items, a drawing and a sock, are placed. Clicking opens a closeup and
 * hugging records a flag. Each item handler removes its item from inventory, sets its placed flag,
 * plays a sound that depends on whether the other item is already there, and reopens the closeup.
 * While exactly one item is placed, Update stops Dropsy from going beyond x = -160 and has Eughh
 * ask for the other item.
 */
using UnityEngine;
 
public class BehaviourMomsGrave : MonoBehaviour, IHandleEvents
{
	private Transform closeup;

	
	#region Unity
	
	private void Awake()
	{
		closeup = GameObject.Find("Grave Closeup").transform;
	}
	
	private void Update()
	{
		// The != is true only when exactly one item is placed, so with neither or both placed
		// Dropsy can pass. The BlockControl check stops a second copy from being enqueued while
		// the walk-back script runs.
		if (Player.Dropsy.transform.position.x > -160 &&
			Flags.DropsyHasPlacedDrawing != Flags.DropsyHasPlacedSock &&
			!Director.BlockControl)
		{
			Player.Dropsy.walker.Stop();
			Director.Enqueue(
				Player.Dropsy.walker.ScriptWalkTo(-165, Player.Dropsy.transform.position.y),
				Player.Eughh.walker.ScriptWalkTo(-205, -60, Directions.Right),
				Dialogue2.ScriptPlay(Flags.DropsyHasPlacedDrawing ? "Place Sock Too" : "Place Drawing Too", Player.Eughh.gameObject)
				);
		}
	}
	
	#endregion

	#region Interaction
	
	public EventResponse HandleEvent(string type, string action)
	{
		if (type == "Arrive")
		{
			if (action == "Click")
			{
				CloseupWindow.Show(closeup);
			}
			else if (action == "Hug")
			{
				Hug();
			}
			else if (action == "Birthday Drawing")
			{
				PlaceDrawing();
			}
			else if (action == "Dirty Sock")
			{
				PlaceSock();
			}
			else
				return EventResponse.Unhandled;

			return EventResponse.Handled;
		}

		return EventResponse.Unhandled;
	}

	private void Hug()
	{
		Director.Enqueue(
			Player.Dropsy.manager.ScriptedPlayCustom("Hug Success Low"),
			ScriptEvent.Do(() => { Flags.HuggedGrave = true; })
			);
	}

	private void PlaceDrawing()
	{
		// The closeup is closed while Dropsy plays the put-down animation, and the script reopens
		// it after the flags change.
		CloseupWindow.Close();
		Director.Enqueue(
		Player.Dropsy.manager.ScriptedPlayCustom("Put Down"),
		ScriptEvent.Do(() =>
		{
			Flags.DropsyHasPlacedDrawing = true;
			Inventory.Remove("Birthday Drawing");
			// The somber sound plays when this item completes the pair, and the discovery sound
			// when it is the first. The achievement check likewise runs only once both flags are
			// true.
			SoundPlayer.Play(Flags.DropsyHasPlacedSock ? "Audio/Sounds/UISounds/incidental-puzzle-somber" : "Audio/Sounds/UISounds/incidental-discovery");
			CloseupWindow.Show(closeup);
			if (Flags.DropsyHasPlacedDrawing && Flags.DropsyHasPlacedSock)
			{
				Achievements.CheckHappyBirthday();
			}
		})
			);
	}

	private void PlaceSock()
	{
		CloseupWindow.Close();
		Director.Enqueue(
		Player.Dropsy.manager.ScriptedPlayCustom("Put Down"),
		ScriptEvent.Do(() =>
		{
			Flags.DropsyHasPlacedSock = true;
			Inventory.Remove("Dirty Sock");
			SoundPlayer.Play(Flags.DropsyHasPlacedDrawing ? "Audio/Sounds/UISounds/incidental-puzzle-somber" : "Audio/Sounds/UISounds/incidental-discovery");
			CloseupWindow.Show(closeup);
			if (Flags.DropsyHasPlacedDrawing && Flags.DropsyHasPlacedSock)
			{
				Achievements.CheckHappyBirthday();
			}
		})
			);
	}

	#endregion
}
