/*
 * Handles the drummer's part in two story steps. Handing over the business card gets the band a
 * gig and moves Dropsy to the record store at night. After that, clicking plays a boat-repair
 * cutscene until the engine is fixed. Each handler queues steps on Director, and the numbers
 * between the steps are pauses. BandGetsGig is static and takes the speaking object as a
 * parameter, so it runs for whichever band member object is passed in.
 */
using UnityEngine;

public class BehaviourDrummer : MonoBehaviour, IHandleEvents
{
	private Walker walker;
	private AnimationManager manager;

	void Start()
	{
		walker = gameObject.GetComponent<Walker>();
		manager = gameObject.GetComponent<AnimationManager>();
    }

	public EventResponse HandleEvent(string type, string action)
	{
		if (type == "Arrive")
		{
			// Branches are tried from top to bottom, so the engine repair takes priority over
			// plain talk once the band has a job. A business card given after the band has a job
			// falls through to Unhandled.
			if (action == "Click" && Flags.BandHasJob && !Flags.DrummerFixedEngine)
				FixBoat();
			else if (action == "Business Card" && !Flags.BandHasJob)
				BandGetsGig(gameObject);
			else if (action == "Click" && !Flags.BandHasJob && Flags.DropsyCheckedEngine)
				HelpGetGig();
			else if (action == "Click" && !Flags.BandHasJob && !Flags.DropsyCheckedEngine)
				Talk();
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

	void Talk()
	{
		Director.Enqueue(Dialogue2.ScriptPlay(Flags.BandHasJob ? "Rock On" : "Busy", gameObject));
	}

	void Hug()
	{
		if (Flags.BandHasJob)
		{
				Director.Enqueue(ScriptEvent.Do(() =>
				{
					Player.Dropsy.manager.PlayCustom("Shake Hand Low");
					manager.PlayCustom("Hug");
				}));
		}
        else
        {
			Director.Enqueue(Dialogue2.ScriptPlay("Busy", gameObject));
        }
    }

	void HelpGetGig()
	{
		Director.Enqueue(Dialogue2.ScriptPlay("Get Gig", gameObject));
		// The flag is set when the dialogue is queued, not when it ends.
		Flags.DropsyTalkedToDrummer = true;
	}

	public static void BandGetsGig(GameObject bandMember)
	{
		// The card leaves the inventory at once, before the queued give animation plays.
		Inventory.Remove("Business Card");
		Director.Enqueue(
			Player.Dropsy.ScriptGiveItem("Business Card"),
			0.5,
			Dialogue2.ScriptPlay("Lets Rock", bandMember),
			1d,
			ScreenFader.ScriptFadeOut(),
			2d,
			ScriptEvent.Do(() =>
				{
					Flags.BandHasJob = true;
					// Time and scene change while the screen is black. One second later the next
					// step places Dropsy at (-15, -45) facing up, and the screen then fades back
					// in.
					Clock.SkipForwardTo(TimeOfDay.Night);
					SceneBridge.ChangeToScene("City Record Store");
				}),
			1d,
			ScriptEvent.Do(() =>
				{
					Player.Dropsy.transform.position = new Vector3(-15, -45, 0);
					Player.Dropsy.walker.SetDirection(Directions.Up);
				}),
			1d,
			ScreenFader.ScriptFadeIn()
			);
	}

	void FixBoat()
	{
		// Two fade cycles hide the position jumps. First the drummer and Dropsy move to the boat,
		// at x -497 and -570. After the repair sound and 5 seconds, time skips to night and they
		// move to x 309 and 254. The second dialogue and the handshake then follow.
		Director.Enqueue(
			Dialogue2.ScriptPlay("Fix Boat", gameObject),
			2.5f,
			ScreenFader.ScriptFadeOut(),
			2f,
			ScreenFader.ScriptFadeIn(),
			ScriptEvent.Do(() =>
				{
					manager.PlayCustom("Fix Boat");
					transform.position = new Vector3(-497, -50, 0);
            		Player.Dropsy.transform.position = new Vector3(-570, -74, 0);
					Player.Dropsy.walker.SetDirection(Directions.Right);
					CameraSystem.SnapTo(Player.Dropsy.transform.position);
				}),
			SoundPlayer.ScriptPlay("Audio/Sounds/World SFX/fixcrap"),
			5f,
			ScreenFader.ScriptFadeOut(),
			2f,
			ScreenFader.ScriptFadeIn(),
			ScriptEvent.Do(() =>
				{
					manager.StopCustom();
					Clock.SkipForwardTo(TimeOfDay.Night);
					transform.position = new Vector3(309, -64, 0);
            		Player.Dropsy.transform.position = new Vector3(254, -71, 0);
					Player.Dropsy.walker.SetDirection(Directions.Right);
					CameraSystem.SnapTo(Player.Dropsy.transform.position);
					// The flag is set inside the last blacked-out step, so later clicks fall
					// through to Talk.
					Flags.DrummerFixedEngine = true;
				}),
			Dialogue2.ScriptPlay("Fix Boat", gameObject),
			ScriptEvent.Do(() =>
				{
					Player.Dropsy.manager.PlayCustom("Shake Hand Low", () => { 
							Flags.HuggedDrummer = true; 
						});
					manager.PlayCustom("Hug");
				})
			);
	}
}
