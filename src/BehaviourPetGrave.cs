/*
 * Manages a grave that Eughh digs, that Birdy's Mom is set into, and that Eughh then fills in.
 * Scripted steps set the three flags DugPetGrave, BirdysMomSetInGrave and BirdysMomIsBuried, and
 * Update enables the matching overlay sprite for each every frame. HandleEvent chooses the next
 * step from the item used and those flags. Setting the mom in the grave also queues the burial
 * when Eughh is available.
 */
using UnityEngine;
 
public class BehaviourPetGrave : MonoBehaviour, IHandleEvents
{
	private AnimationManager manager;
	private SpriteRenderer graveopen;
	private SpriteRenderer gravemom;
	private SpriteRenderer gravefilled;


	#region Unity
	
	private void Start()
	{
		manager = GetComponent<AnimationManager>();
		graveopen = GameObject.Find("Grave Open").GetComponent<SpriteRenderer>();
		gravemom = GameObject.Find("Grave Mom").GetComponent<SpriteRenderer>();
		gravefilled = GameObject.Find("Grave Filled").GetComponent<SpriteRenderer>();
	}
	
	private void Update()
	{
		graveopen.enabled = Flags.DugPetGrave;
		gravemom.enabled = Flags.BirdysMomSetInGrave;
		gravefilled.enabled = Flags.BirdysMomIsBuried;
	}

	#endregion

	#region Interaction
	
	public EventResponse HandleEvent(string type, string action)
	{
		if (type == "Arrive")
		{
			// Branch order matters. An "Eughh" arrival before digging digs. After digging it falls
			// through to the later "Eughh" branch, which buries only once the mom is set and not
			// yet buried; any other "Eughh" case is Unhandled.
			if (action == "Eughh" && !Flags.DugPetGrave)
			{
				DigGrave();
			}
			else if (action == "Birdy's Mom" && Flags.DugPetGrave)
			{
				SetMom();
			}
			else if (action == "Click")
			{
				Player.Dropsy.EnqueueShrug();
				if (!Flags.DugPetGrave)
				{
					Director.Enqueue(Dialogue2.ScriptPlay("I Can Dig!", Player.Eughh.gameObject));
				}
			} 
			else if (action == "Eughh" && Flags.BirdysMomSetInGrave && !Flags.BirdysMomIsBuried)
			{
				BuryMom();
			}
			else
				return EventResponse.Unhandled;

			return EventResponse.Handled;
		}

		return EventResponse.Unhandled;
	}

	private void DigGrave()
	{
		Director.Enqueue(
			Player.Eughh.walker.ScriptWalkTo(transform.position.x + 8, transform.position.y + 8),
			Player.Eughh.manager.ScriptedPlayCustom("Dig"),
			ScriptEvent.Do(() => { Flags.DugPetGrave = true; })
			);
	}

	private void SetMom()
	{
		Director.Enqueue(
			Player.Dropsy.manager.ScriptedPlayCustom("Put Down"),
			ScriptEvent.Do(() =>
			{
				Inventory.Remove("Birdy's Mom");
				Flags.BirdysMomSetInGrave = true;
			})
			);

		// Checked when SetMom is called. BuryMom's steps are enqueued after the put-down, so the
		// burial follows the placing; if Eughh isn't available, the later "Eughh" arrival buries
		// her.
		if (Eughh.IsAvailable && Player.Eughh.Enabled)
		{
			BuryMom();
		}
	}

	private void BuryMom()
	{
		// After the dig, Birdy walks to (200, -32) and plays "Help", then speaks after a wait of
		// 2. She then walks to Dropsy's position as it was when BuryMom was called and triggers
		// his "Hug Birdy" animation, followed by a wait of 3.
		Director.Enqueue(
			Player.Eughh.walker.ScriptWalkTo(transform.position.x + 8, transform.position.y + 8, Directions.Left),
			Player.Eughh.manager.ScriptedPlayCustom("Dig"),
			ScriptEvent.Do(() =>
			{
				SoundPlayer.Play("Audio/Sounds/UISounds/incidental-puzzle-somber");
				Flags.BirdysMomIsBuried = true;
				Player.Dropsy.walker.TurnTo(Directions.Left);
				Player.Birdy.walker.WalkTo(200, -32, Directions.Right, () =>
				{
					Player.Birdy.manager.PlayCustom("Help");
				});
			}), 2,
			Dialogue2.ScriptPlay("Like Dropsy", GameObject.Find("Birdy")),
			Player.Birdy.walker.ScriptWalkTo(Player.Dropsy.transform.position.x, Player.Dropsy.transform.position.y, Directions.None, () =>
			{
				Player.Dropsy.manager.PlayCustom("Hug Birdy");
			}), 3
			);
	}

	#endregion

}
