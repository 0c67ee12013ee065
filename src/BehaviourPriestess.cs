/*
 * Handles the priestess collecting tome pages. Each page sets a flag built from its number, and
 * after the give animation a check reads all six page flags. When every page is placed, the tome
 * is marked repaired, which unlocks the hug. Giving picture half 2 plays two dialogues about the
 * shaman with a pointing talk animation.
 */
using UnityEngine;

public class BehaviourPriestess : MonoBehaviour, IHandleEvents
{
	private Walker walker;
	private AnimationManager manager;

	void Start()
	{
		walker = gameObject.GetComponent<Walker>();
		manager = gameObject.GetComponent<AnimationManager>();
		// If none of the three spread flags is set, the first is chosen, so at least one spread is
		// always marked.
		if(!Flags.TomeOnSpread1 && !Flags.TomeOnSpread2 && !Flags.TomeOnSpread3)
		{
			Flags.TomeOnSpread1 = true;
    	}
    }

	public EventResponse HandleEvent(string type, string action)
	{
		if (type == "Arrive")
		{
			if (action == "Picture Half 2")
				TalkAboutShaman();
			else if (action == "Click")
				Talk();
			else if (action == "Hug")
				Hug();
			else if (action == "Tome Page 1")
				GivePage(1);
			else if (action == "Tome Page 2")
				GivePage(2);
			else if (action == "Tome Page 3")
				GivePage(3);
			else if (action == "Tome Page 4")
				GivePage(4);
			else if (action == "Tome Page 5")
				GivePage(5);
			else if (action == "Tome Page 6")
				GivePage(6);
			else
				return EventResponse.Unhandled;

			return EventResponse.Handled;
		}
		return EventResponse.Unhandled;
	}

	void TalkAboutShaman()
	{
		Director.Enqueue(
			Player.Dropsy.ScriptGiveItem("Picture Half 2"),
			Dialogue2.ScriptPlay("Shaman Is Wacko", gameObject),
			ScriptEvent.Do(() =>
				{
					// Pointing stays as the talking animation until Talk, Hug or GivePage resets
					// it to Talk.
					manager.TalkingAnimation = "Point";
					Dialogue2.Play("Shaman On Island", gameObject);
				}));
	}

	void GivePage(int number)
	{
		manager.TalkingAnimation = "Talk";
		// For number 3 this builds "Tome Page 3", which is used for both the flag name "Tome Page
		// 3 Placed" and the item removed.
		string pageTag = "Tome Page " + number.ToString();
		// The flag is set and the item removed before the give animation, so the check below
		// already counts this page.
		Flags.Set(pageTag + " Placed", true);
		Inventory.Remove(pageTag);
		Director.Enqueue(
			ScriptEvent.Do(Player.Dropsy.GiveItem, pageTag).Until(Player.Dropsy.manager.NotPlayingCustom),
			ScriptEvent.Do(() =>
					{
						// This runs once the give animation stops. Only when all six flags hold is
						// the tome marked repaired; otherwise the thank-you line plays.
						if(Flags.TomePage1Placed && Flags.TomePage2Placed && Flags.TomePage3Placed && Flags.TomePage4Placed && Flags.TomePage5Placed && Flags.TomePage6Placed)
						{
							Flags.TomeHasBeenRepaired = true;
							Dialogue2.Play("Repaired Tome", gameObject);
						}
						else
							Dialogue2.Play("Thank You", gameObject);
					})
			);
	}

	void Talk()
	{
		manager.TalkingAnimation = "Talk";
		if(Flags.TomeHasBeenRepaired)
			Director.Enqueue(Dialogue2.ScriptPlay("Default", gameObject));
		else
			Director.Enqueue(Dialogue2.ScriptPlay("Default", gameObject));
    }

	void Hug()
	{
		manager.TalkingAnimation = "Talk";
		if (Flags.TomeHasBeenRepaired)
		{
			Director.Enqueue(
				ScriptEvent.Do(() =>
				{
					// The hug animations start after a fixed half second, not when Dropsy arrives
					// at (167, -79).
					Player.Dropsy.walker.WalkTo(167, -79, Directions.Up);
					Player.Dropsy.walker.SetDirection(Directions.Right);
				}),
				0.5f,
				ScriptEvent.Do(() =>
				{
					Player.Dropsy.manager.PlayCustom("Hug Success Side", () => { 
							Flags.HuggedPriestess = true; 
						});
					manager.PlayCustom("Hug");
				}));
		}
        else
        {
			Director.Enqueue(
				Dialogue2.ScriptPlay("No Thank You", gameObject),
				Player.Dropsy.walker.ScriptTurnTo(Directions.DownLeft, () =>
				{
					Player.Dropsy.manager.PlayCustom("Sad Sigh");
					Dropsy.SoundSad();
				}));
        }
    }

}
