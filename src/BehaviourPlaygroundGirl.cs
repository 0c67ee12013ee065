/*
 * Controls the flower girl, whose mood and lines follow the flower flags: sad and saying the
 * flower is dead at first, asking where it went after it is dug, and dancing after it is
 * replanted. Start sets her idle and talking animations from FlowerHasBeenPlanted only once, so
 * planting during the scene does not change them until Start runs again. HandleEvent routes
 * arrivals to the talk, hug and item handlers. The flower bed calls CryAboutDigging when Eughh
 * digs by day.
 */
using UnityEngine;
 
public class BehaviourPlaygroundGirl : MonoBehaviour, IHandleEvents
{
	private AnimationManager manager;
	private Walker walker;
	private Transform hugpoint;

	
	#region Unity
	
	private void Start ()
	{
		manager = GetComponent<AnimationManager>();
		walker = GetComponent<Walker>();
		hugpoint = GameObject.Find("FlowerGirlHugPoint").transform;

		if (Flags.FlowerHasBeenPlanted)
		{
			manager.IdleAnimation = "Dancing";
			manager.TalkingAnimation = "Talk";
		}
		else
		{
			manager.IdleAnimation = "Sad";
			manager.TalkingAnimation = "Talk Sad";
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
				Talk();
			}
			else if (action == "Hug")
			{
				Hug();
			}
			else if (action == "Flower")
			{
				GiveCutFlower();
			}
			else if (action == "Flower with Soil")
			{
				GiveSoilFlower();
			}
			else if (action == "Eughh")
			{
				TalkEughh();
			}
			else
				return EventResponse.Unhandled;

			return EventResponse.Handled;
		}

		return EventResponse.Unhandled;
	}

	private void Talk()
	{
		Director.Enqueue(Dialogue2.ScriptPlay(
			Flags.FlowerHasBeenPlanted ? "Happy About Miracle Flower" :
			Flags.FlowerHasBeenDug && !Flags.FlowerHasBeenPlanted ? "Where Is My Flower?" :
			"Dead Flower", gameObject
			));
	}

	private void TalkEughh()
	{
		if (Flags.FlowerHasBeenPlanted)
		{
			Director.Enqueue(manager.ScriptedPlayCustom("Pet Doggie"));
		}
		else if (Flags.FlowerHasBeenDug && !Flags.FlowerHasBeenPlanted)
		{
			Director.Enqueue(
				Player.Eughh.manager.ScriptedPlayCustom("Bark"),
				Dialogue2.ScriptPlay("Where Is My Flower?", gameObject)
				);
		}
		else
		{
			Director.Enqueue(
				Player.Eughh.manager.ScriptedPlayCustom("Bark"),
				Dialogue2.ScriptPlay("Dead Flower", gameObject)
				);
		}
	}

	public void CryAboutDigging()
	{
		// GiveSoilFlower sets FlowerGirlShownFlowers; once it is set, daytime digging makes her
		// ponder instead of crying.
		if (Flags.FlowerGirlShownFlowers)
		{
			Director.Enqueue(
				ScriptEvent.Do(() =>
				{
					manager.PlayCustom("Ponder");
				}),
				Dialogue2.ScriptPlay("Think About Live Flower", gameObject)
			);
		}
		else
		{
			// Sobbing stays as her talking animation after the yell, because nothing in this class
			// resets it.
			manager.TalkingAnimation = "Sobbing";
			Director.Enqueue(Dialogue2.ScriptPlay("Yell About Digging Up Flower", gameObject));
			Player.Dropsy.EnqueueScared();
		}
	}

	private void Hug()
	{
		// Only a planted flower earns a hug. Dropsy walks to the FlowerGirlHugPoint marker facing
		// left, both play hug animations on arrival, and the hug is recorded after a wait of 2.
		if (Flags.FlowerHasBeenPlanted)
		{
			Director.Enqueue(
			Player.Dropsy.walker.ScriptWalkTo(hugpoint.position.x, hugpoint.position.y,
					Directions.Left,
					() =>
					{
						Player.Dropsy.manager.PlayCustom("Hug Success Low");
						manager.PlayCustom("Hugged");
					}
					),
				2,
				ScriptEvent.Do(() =>
				{
					Flags.HuggedFlowerGirl = true;
				})
				);
		}
		else
		{
			Director.Enqueue(Dialogue2.ScriptPlay("Dead Flower", gameObject));
			Player.Dropsy.EnqueueNo();
		}
	}

	private void GiveCutFlower()
	{
		// The next steps wait until Dropsy's give animation ends, then she switches to the sobbing
		// talk animation for the dialogue.
		Director.Enqueue(
			ScriptEvent.Do(Player.Dropsy.GiveItem, "Flower").Until(Player.Dropsy.manager.NotPlayingCustom),
			ScriptEvent.Do(() =>
			{
				manager.TalkingAnimation = "Sobbing";
			}),
			Dialogue2.ScriptPlay("Sad About Given Dead Flower", gameObject)
			);
	}

	private void GiveSoilFlower()
	{
		// Set immediately rather than inside the script, so daytime digging takes
		// CryAboutDigging's ponder branch even before this sequence finishes.
		Flags.FlowerGirlShownFlowers = true;
		Director.Enqueue(
			ScriptEvent.Do(Player.Dropsy.GiveItem, "Flower with Soil").Until(Player.Dropsy.manager.NotPlayingCustom),
			ScriptEvent.Do(() =>
			{
				manager.PlayCustom("Ponder");
			}),
			Dialogue2.ScriptPlay("Think About Live Flower", gameObject)
			);
	}

	#endregion
}
