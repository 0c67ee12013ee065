/*
 * Drives a character who reacts to arrivals: clicking makes him talk, hugging makes him hug, and
 * delivering the "Rare Album" item runs a handover sequence. HandleEvent routes arrivals to these
 * handlers, which enqueue steps on Director. Flags.HipsterHasRareAlbum is set at the end of the
 * handover and decides which branch Talk and Hug take. Once it is true, Update swaps in the happy
 * idle and talking animations every frame.
 */
using UnityEngine;
 
public class BehaviourHipster : MonoBehaviour, IHandleEvents
{
	private Walker walker;
	private AnimationManager manager;

	public Sprite GiveAlbum;


	#region Unity
	
	void Start ()
	{
		walker = gameObject.GetComponent<Walker>();
		manager = gameObject.GetComponent<AnimationManager>();
	}

	void Update()
	{
		if (Flags.HipsterHasRareAlbum)
		{
			manager.IdleAnimation = "Idle Happy";
			manager.TalkingAnimation = "Talk Happy";
		}
	}

	#endregion

	#region Interaction
	
	/// <summary>
	/// Only "Arrive" events with one of three actions are handled; any other action or event type
	/// returns Unhandled.
	/// </summary>
	public EventResponse HandleEvent (string type, string action)
	{
		if (type == "Arrive")
		{
			if (action == "Rare Album")
			{
				TakeAlbum();
			}
			else if (action == "Click")
			{
				Talk();
			}
			else if (action == "Hug")
			{
				Hug();
			}
			else
				return EventResponse.Unhandled;

			return EventResponse.Handled;
		}

		return EventResponse.Unhandled;
	}

	private void TakeAlbum()
	{
		// Set before the script starts, so the thanks dialogue plays with the shocked talking
		// animation until Update replaces it once the flag is set.
		manager.TalkingAnimation = "Shock";
		// Steps in order: Dropsy's give animation (waiting until his custom animation ends), a 0.5
		// wait, the thanks dialogue, the mutual hug, then item removal and the flag. Until that
		// last step runs the flag stays false, so Talk and Hug keep taking their no-album
		// branches.
		Director.Enqueue(
			ScriptEvent.Do(Player.Dropsy.GiveItem, "Rare Album").Until(Player.Dropsy.manager.NotPlayingCustom),
			0.5f,
			Dialogue2.ScriptPlay("Thanks For Record", gameObject),
			ScriptEvent.Do(() =>
			{
				Player.Dropsy.manager.PlayCustom("Hug Success Side", () => { Flags.HuggedHipster = true; });
				manager.PlayCustom("Hug");
			}),
			ScriptEvent.Do(() =>
			{
				Inventory.Remove("Rare Album");
				SoundPlayer.Play("Audio/Sounds/UISounds/incidental-puzzlesolve");
				Flags.HipsterHasRareAlbum = true;
			})
			);
	}

	private void Talk()
	{
		// Branch priority: album received first, then band has a job, otherwise the refusal with
		// Dropsy turning down-right and sighing.
		if (Flags.HipsterHasRareAlbum)
		{
			Director.Enqueue(Dialogue2.ScriptPlay("Clowns Are Awesome!", gameObject));
		}
		else if (Flags.BandHasJob)
		{
			Director.Enqueue(Dialogue2.ScriptPlay("Rock 'n Roll", gameObject));
		}
		else
		{
			Director.Enqueue(
				Dialogue2.ScriptPlay("Hate Clowns", gameObject),
				Player.Dropsy.walker.ScriptTurnTo(Directions.DownRight, () =>
				{
					Player.Dropsy.manager.PlayCustom("Sad Sigh");
					Dropsy.SoundSad();
				})
				);
		}
	}

	private void Hug()
	{
		// With the album given, the hug reuses the same two animations as the handover; otherwise
		// he refuses exactly as in Talk's last branch.
		if (Flags.HipsterHasRareAlbum)
		{
			Director.Enqueue(
				ScriptEvent.Do(() =>
				{
					Player.Dropsy.manager.PlayCustom("Hug Success Side", () => { Flags.HuggedHipster = true; });
					manager.PlayCustom("Hug");
				})
				);
		}
		else
		{
			Director.Enqueue(
				Dialogue2.ScriptPlay("Hate Clowns", gameObject),
				Player.Dropsy.walker.ScriptTurnTo(Directions.DownRight, () =>
				{
					Player.Dropsy.manager.PlayCustom("Sad Sigh");
					Dropsy.SoundSad();
				})
				);
		}
	}

	#endregion
}
