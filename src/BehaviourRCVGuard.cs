/*
 * Handles the guard who blocks Dropsy from the village until the Thor amulet is handed over. Every
 * frame, Update either pins the guard and the walk-to point to their open positions, once
 * DropsyCanEnterRCV is set, or halts a player who gets too close. Arrival events branch on the
 * same flag, and TakeAmulet is the sequence that sets it.
 */
using UnityEngine;

public class BehaviourRCVGuard : MonoBehaviour, IHandleEvents {

	private AnimationController animController;
	private AnimationManager animManager;
	private Walker walker;

	public Sprite GiveAmulet;
	public Sprite GiveGarlic;
	
	void Start()
	{
		animController = GetComponentInChildren<AnimationController>();
		animManager = GetComponent<AnimationManager>();
		walker = GetComponent<Walker>();
	}

	void Update () {
		// The walk-to point is looked up by name every frame.
		GameObject walkToPoint = GameObject.Find("RCGuardWalkToPoint");
		if(Flags.DropsyCanEnterRCV)
		{
			animManager.TalkingAnimation = "Talk Happy";
			// These positions are reassigned every frame while the flag holds, so the guard stays
			// out of the way.
			transform.position = new Vector3(-172, -34, 0);
			walkToPoint.transform.position = new Vector3(-136, -40, 0);
		}
		else if (!Director.BlockControl)      
		{
			// The check runs only while Director.BlockControl is false. Example: with the guard at
			// x 0, a player at x 49 is halted and walked back to x 99.
			if (Player.Current.transform.position.x < transform.position.x + 50)
			{
				Halt(true);
			}
		}
	}

	public EventResponse HandleEvent(string type, string action)
	{
		if(type == "Arrive")
		{
			bool canEnter = Flags.DropsyCanEnterRCV;
			if(action == "Click" && canEnter)
				TalkGuard();
			else if(action == "Hug" && canEnter)
				HugGuard();
			else if(action == "Thor Amulet" && canEnter)
				Player.FireEvent("Shrug");
			else if(action == "Thor Amulet" && !canEnter)
				TakeAmulet();
			else if(action == "Garlic" && canEnter)
				Player.FireEvent("Shrug");
			else if(action == "Garlic" && !canEnter)
				TakeGarlic();
			else if(action == "Vampire Mask" && !canEnter)
				GetVampired();
			else if(action == "Picture Half 2")
				TakePicture();
			else
				Halt(false);
			// Every arrival returns Handled, because the final branch halts the player instead of
			// returning Unhandled.
			return EventResponse.Handled;
		}
		return EventResponse.Unhandled;
	}

	void Halt(bool becauseTooClose)
	{
		Player player = Player.Current;
		player.walker.Stop();
		Director.Enqueue
		(
			ScriptEvent.Do(() => 
				{
					animController.PlayAsInterrupt("Talk");
					Dialogue2.Find("You Shall Not Pass", gameObject).Play();
				}),
			3f,
			(becauseTooClose ? player.walker.ScriptWalkTo(player.transform.position.x + 50, player.transform.position.y, Directions.Left) : null),
			ScriptEvent.Do(Dropsy.SoundSad)
		);

		// The shrug is queued after the halt steps have been queued.
		player.EnqueueShrug();
	}

	void TakeGarlic()
	{
		Director.Enqueue(
			Player.Dropsy.ScriptGiveItem("Garlic"),
			ScriptEvent.Do(() => 
				{
					animController.PlayAsInterrupt("Talk");
					Dialogue2.Find("Garlic Is Not Enough", gameObject).Play();
				})
		);
	}

	void TakePicture()
	{
		Director.Enqueue(
			Player.Dropsy.ScriptGiveItem("Picture Half 2"),
			ScriptEvent.Do(() => 
				{
					animController.PlayAsInterrupt("Talk");
					Dialogue2.Play("Shaman Is Wacko", gameObject);
				})
		);
	}

	void TakeAmulet()
	{
        // This is set before queueing, so the convinced line uses the happy talk animation.
        animManager.TalkingAnimation = "Talk Happy";
		Director.Enqueue
		(
			Player.Dropsy.ScriptGiveItem("Thor Amulet"),
			ScriptEvent.Do(() => 
				{
					Dialogue2.Find("I Am Convinced", gameObject).Play();
				}),
			5f,
			ScriptEvent.Do(() => 
				{
					animManager.PlayCustom("Wave Through");
					// This matches the position Update enforces once the flag is set three seconds
					// later.
					transform.position = new Vector3(-172, -34, 0);
				}),
			3f,
			ScriptEvent.Do(() => 
				{ 
					SoundPlayer.Play("Audio/Sounds/UISounds/incidental-puzzlesolve");
					Flags.DropsyCanEnterRCV = true;
					Dropsy.SoundDelighted();
					// Dropsy walks to (-139, -40) one second before the hug animations start.
					Player.Dropsy.walker.WalkTo(-139, -40, Directions.Up);
				}),
			1f,
			ScriptEvent.Do(() => 
				{
					Player.Dropsy.GetComponent<AnimationManager>().PlayCustom("Hug Success Side");
					animManager.PlayCustom("Hugged");
				}),
			1.5f,
			ScriptEvent.Do(() => 
				{
					// The hug flag is set 1.5 seconds after the hug animations start, and the
					// achievement check follows it.
					Flags.HuggedRCVGuard = true;
					Flags.DropsyCanEnterRCV = true;
					Achievements.CheckDayWalker();
				})
		);
	}

	void TalkGuard()
	{
        // The happy talk animation is set before the dialogue is queued.
        animManager.TalkingAnimation = "Talk Happy";
		Director.Enqueue	
		(
			ScriptEvent.Do(() => 
				{
        			Dialogue2.Find("Enjoy RCV", gameObject).Play();
        		})
		);
	}

	void HugGuard()
	{
		Director.Enqueue
		(
			ScriptEvent.Do(() => 
				{
					SoundPlayer.Play("Audio/Sounds/Characters/People Speech/woman-laugh");
					Player.Dropsy.GetComponent<AnimationManager>().PlayCustom("Hug Success Side");
					animManager.PlayCustom("Hugged");
	        	}),
			1.5f
		);
	}

	public void GetVampired()
	{
		// Vampire stays as the talking animation for later lines until another handler changes it,
		// and the entry flag is left unset.
		animManager.TalkingAnimation = "Vampire";
		Director.Enqueue
		(
			SoundPlayer.ScriptPlay("Audio/Sounds/new sounds/dropsy-spook2"),
			Player.Dropsy.manager.ScriptedPlayCustom("Vampire"),
        	ScriptEvent.Do(() => 
				{
					Dialogue2.Find("No Vampires!!", gameObject).Play();
        		})
		);
	}
}
