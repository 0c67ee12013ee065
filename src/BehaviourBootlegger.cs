/*
 * Handles the bootlegger's replies when Dropsy arrives with a click, a hug or the pearl necklace,
 * and queues each reply on Director. The PatronizedBootlegger flag is set at the end of the
 * necklace trade. It then switches the idle animation, which dialogue a click plays, and whether a
 * hug is allowed.
 */
using UnityEngine;

public class BehaviourBootlegger : MonoBehaviour, IHandleEvents
{
	private Walker walker;
	private AnimationManager manager;
	public Sprite GiveNecklace;

	void Start()
	{
		walker = gameObject.GetComponent<Walker>();
		manager = gameObject.GetComponent<AnimationManager>();
	}

	void Update ()
	{
		// This is checked every frame, so the happy idle takes over as soon as the trade sets the
		// flag, with no other call needed.
		if(Flags.PatronizedBootlegger)
			manager.IdleAnimation = "Idle Happy";
	}

	public EventResponse HandleEvent(string type, string action)
	{
		if(type == "Arrive")
		{
			if (action == "Pearl Necklace")
				Patron();
			else if (action == "Click")
				Talk();	
			else if (action == "Hug")
				Hug();
			else
				return EventResponse.Unhandled;
			
            return EventResponse.Handled;
		}
		return EventResponse.Unhandled;
	}

	void Patron()
	{
		// The steps run in order: the trade dialogue, a 10 second pause, and the give animation
		// held until Dropsy's custom animation stops. After half a second more the necklace is
		// swapped for the game. The flag flips only after all of these.
		Director.Enqueue(
			Dialogue2.ScriptPlay("Make Trade", gameObject),
			10f,
			ScriptEvent.Do(Player.Dropsy.GiveItem, "Pearl Necklace").Until(Player.Dropsy.manager.NotPlayingCustom),
			0.5f,
			ScriptEvent.Do(() =>
					{
						Inventory.Remove("Pearl Necklace");
						Inventory.Add("Retro Game 1", true, null);
						SoundPlayer.Play("Audio/Sounds/UISounds/incidental-puzzlesolve");
						Flags.PatronizedBootlegger = true;
					})
			);
	}

	void Talk()
	{
        Director.Enqueue(Dialogue2.ScriptPlay(Flags.PatronizedBootlegger ? "Dropsy Cool" : "Buy Bootlegs", gameObject));
	}

	void Hug()
	{
		if(Flags.PatronizedBootlegger)
		{
				Director.Enqueue(ScriptEvent.Do(() =>
				{
					// HuggedBootlegger is set in the callback passed to Dropsy's hug animation,
					// not when the hug is queued.
					Player.Dropsy.manager.PlayCustom("Hug Success Side", () => { 
							Flags.HuggedBootlegger = true; 
						});
					manager.PlayCustom("Hug");
				}));
		}
		else
		{
			Director.Enqueue(Dialogue2.ScriptPlay("Buy Bootlegs", gameObject));
		}
	}
}
