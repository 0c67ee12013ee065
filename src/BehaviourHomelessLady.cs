/*
 * Controls a character whose placement and reactions follow a three-stage story kept in Flags:
 * chasing the mouse, sitting hungry, then sleeping after she eats. Once the preacher flag is set,
 * Start removes her. Otherwise it caches components and scene objects and picks her stage. While
 * the Director isn't blocking control, Update keeps the mouse hole, bed and bed blocker in step
 * with whether she has eaten. GiveSandwich's script sets HomelessLadyHasEaten, which flips the
 * later branches in Talk and Hugged.
 */
using UnityEngine;
 
public class BehaviourHomelessLady : MonoBehaviour, IHandleEvents
{
	private Walker walker;
	private AnimationManager manager;
	private GameObject mouseHole;
	private GameObject bedblocker;
	private GameObject bed;

	// Constants
	private Vector3 holeSpot = new Vector3(-125f, -75f, 0f);
	private Vector3 bedSpot = new Vector3(-56f, -32f, 0f);


	#region Unity
	
	void Start()
	{
		if (Flags.PreacherHasChanged)
		{
			// The return matters because Destroy takes effect later in the frame; without it the
			// rest of Start would still run.
			Destroy(this.gameObject);
			return;
		}

		// Get everything
		walker = gameObject.GetComponent<Walker>();
		manager = gameObject.GetComponent<AnimationManager>();
		// Chosen to match the stage set up below, so after StopCustom in Talk or Hugged she
		// settles back into sitting hungry or standing idle.
		manager.IdleAnimation = Flags.HomelessLadyHasEaten ? "Idle" : "Sit Hungry";
		bedblocker = GameObject.Find("Bed Blocker");
		mouseHole = GameObject.Find("MouseHole");
		bed = GameObject.Find("Bed");

		// Determine initial position
		if (!Flags.MouseHasStolenSandwich)
			ChaseMouse();
		else if (!Flags.HomelessLadyHasEaten)
			BeHungry();
		else
			BeSleeping();
	}

	void Update()
	{
		// Skipped while a script holds control, so the bed and mouse hole do not switch in the
		// middle of the sandwich sequence that sets the flag; they switch once control returns.
		if (!Director.BlockControl)
		{
			mouseHole.SetActive(Flags.HomelessLadyHasEaten);
			bed.SetActive(Flags.HomelessLadyHasEaten);
			bedblocker.SetActive(!Flags.HomelessLadyHasEaten);
		}
	}

	#endregion

	#region Interaction
	
	/// <summary>
	/// Every "Arrive" is reported Handled, even for actions not matched below. Tomato, or any
	/// action whose name contains "Coin", gets the sandwich request line.
	/// </summary>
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
				Hugged();
			}
			else if (action == "Sandwich")
			{
				GiveSandwich();
			}
			else if (action == "Tomato" || action.Contains("Coin"))
			{
				Director.Enqueue(Dialogue2.ScriptPlay("Want Sandwich", gameObject));
			}

			return EventResponse.Handled;
		}

		return EventResponse.Unhandled;
	}

	/// <summary>
	/// Runs her to the mouse hole and sits her down hungry.
	/// </summary>
	private void ChaseMouse()
	{
		// SETUP : SET POSITION, SET DIRECTION
		transform.position = new Vector3(0f, -75f, 0f);
		walker.SetDirection(Directions.Left);

		// SCRIPT : Run at the mouse hole, set her to sitting
		Director.Enqueue(
			ScriptEvent.Do(() => CameraSystem.Follow(transform, false)),
			walker.ScriptWalkTo(holeSpot, Directions.Right),
			Dialogue2.ScriptPlay("Hungry", gameObject),
			ScriptEvent.Do(BeHungry),
			ScriptEvent.Do(() => CameraSystem.Follow(Player.Current.transform, false))
			);
	}

	/// <summary>
	/// Sits her in her hungry state.
	/// </summary>
	private void BeHungry()
	{
		transform.position = holeSpot;
		walker.SetDirection(Directions.Right);
		manager.PlayCustom("Sit Hungry");
	}
	
	/// <summary>
	/// Sits her in her sleeping state.
	/// </summary>
	private void BeSleeping()
	{
		walker.SetDirection(Directions.Right);
		transform.position = bedSpot;
		manager.PlayCustom("Sleep");
	}

	/// <summary>
	/// Determines what happens when Dropsy clicks the homeless lady.
	/// </summary>
	private void Talk()
	{
		walker.SetDirection(Directions.Right);
		// Leaves the sitting or sleeping custom animation before the dialogue is queued.
		manager.StopCustom();
		if (!Flags.HomelessLadyHasEaten)
		{
			Director.Enqueue(Dialogue2.ScriptPlay("Hungry", gameObject));
		}
		else
		{
			Director.Enqueue(Dialogue2.ScriptPlay("Love Dropsy", gameObject));
		}
	}

	/// <summary>
	/// Determines what happens when Dropsy hugs the homeless lady.
	/// </summary>
	private void Hugged()
	{
		walker.SetDirection(Directions.Right);
		manager.StopCustom();
		if (!Flags.HomelessLadyHasEaten)
		{
			Director.Enqueue(
				Dialogue2.ScriptPlay("Hungry", gameObject),
				Player.Dropsy.walker.ScriptTurnTo(Directions.DownRight, () =>
				{
					Player.Dropsy.manager.PlayCustom("Sad Sigh");
					Dropsy.SoundSad();
				})
				);
		}
		else
		{
			// Until waits for Dropsy's hug animation to end; Finally then records the hug and
			// stops her "Hugged" animation.
			Director.Enqueue(
				Player.Dropsy.walker.ScriptTurnTo(Directions.Left, null),
				ScriptEvent.Do(() =>
				{
					manager.PlayCustom("Hugged");
					Player.Dropsy.manager.PlayCustom("Hug Success Low");
				}).Until(Player.Dropsy.manager.NotPlayingCustom).Finally(() =>
				{
					Flags.HuggedHomelessLady = true;
					manager.StopCustom();
				})
				);
		}
	}

	/// <summary>
	/// Determines what happens when Dropsy gives the homeless lady a sandwich.
	/// </summary>
	private void GiveSandwich()
	{
		walker.SetDirection(Directions.Right);
		// Switched before the script so that her walk to bedSpot and her idle use the standing
		// animations instead of the hungry sitting one.
		manager.WalkingAnimation = "Walk";
		manager.IdleAnimation = "Idle";

		// A second sandwich after she has eaten enqueues nothing, though HandleEvent still reports
		// the arrival as Handled.
		if (!Flags.HomelessLadyHasEaten)
		{
			Director.Enqueue(
				ScriptEvent.Do(Player.Dropsy.GiveItem, "Sandwich").Until(Player.Dropsy.manager.NotPlayingCustom).Finally(() =>
				{
					Inventory.Remove("Sandwich");
					manager.StopCustom();
				}),
				Dialogue2.ScriptPlay("Love Dropsy", gameObject),
				Player.Dropsy.walker.ScriptTurnTo(Directions.Left, null),
				ScriptEvent.Do(() =>
				{
					manager.PlayCustom("Hugged");
					Player.Dropsy.manager.PlayCustom("Hug Success Low");
				}).Until(Player.Dropsy.manager.NotPlayingCustom).Finally(() =>
				{
					Flags.HuggedHomelessLady = true;
					manager.StopCustom();
				}),
				walker.ScriptWalkTo(bedSpot, Directions.Right),
				ScriptEvent.Do(() =>
				{
					SoundPlayer.Play("Audio/Sounds/UISounds/incidental-puzzlesolve");
					manager.PlayCustom("Eat");
					manager.IdleAnimation = "Eat";
					Flags.HomelessLadyHasEaten = true;
				}),
				1f,
				ScriptEvent.Do(Dropsy.SoundDelighted),
				Player.Dropsy.manager.ScriptedPlayCustom("Dance")
				);
		}
	}

	#endregion
}
