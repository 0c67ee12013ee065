/*
 * Shows the generator on or off every frame from GeneratorIsOn. The first time the scene is
 * entered with the generator off, it plays a cutscene of the shaman starting it. Awake caches the
 * scene objects that Start and Update use, so Fiddling Shaman and Lit Cabin must exist when the
 * scene loads. Clicking the generator while it is on, before picture half 1 is taken, turns it off
 * again.
 */
using UnityEngine;

public class BehaviourGenerator : MonoBehaviour, IHandleEvents {

	Clickable clickable;
	AnimationController controller;
	GameObject shaman;
	SpriteRenderer cabin;
	GameObject proximityfx;
	AudioSource audioSource;

	void Awake()
	{
		clickable = GetComponent<Clickable>();
		controller = GetComponentInChildren<AnimationController>();
		shaman = GameObject.Find("Fiddling Shaman");
		cabin = GameObject.Find("Lit Cabin").GetComponent<SpriteRenderer>();
		audioSource = GetComponent<AudioSource>();
    }


	void Start() 
	{
		// Coming back from the cabin skips the cutscene even when the generator is off.
		if (Flags.GeneratorIsOn || RoomProperties.PreviousSceneName == "Red Clay Island Cabin")
			Destroy(shaman);
		else
		{
			Flags.HasSeenGenerator = true;
			// Resetting this flag means the cabin picture can't be collected until the flag is set
			// again.
			Flags.ShamanIsScared = false;
			CameraSystem.ActiveInCutscene = false;
			Walker shamanWalker = shaman.GetComponent<Walker>();
			Director.Enqueue(
				ScriptEvent.Do(() =>
				{
					CameraSystem.SnapTo(shaman.transform.position);
				}),
				SoundPlayer.ScriptPlay("Audio/Sounds/new sounds/misc new sounds/generator-start"),
				1,
				SoundPlayer.ScriptPlay("Audio/Sounds/new sounds/misc new sounds/generator-start"),
				1,
				SoundPlayer.ScriptPlay("Audio/Sounds/new sounds/misc new sounds/generator-start"),
				0.5,
				ScriptEvent.Do(() =>
				{
					Flags.GeneratorIsOn = true;
				}), 
				0.5, 
				shamanWalker.ScriptWalkTo(-182, -48),
				ScriptEvent.Do(() =>
				{
					Destroy(shaman);
					// Once the shaman has walked off and been destroyed, the camera goes back to
					// following Dropsy.
					CameraSystem.Follow(Player.Dropsy.transform);
				}));
		}
	}

	void Update () 
	{
		controller.Play(Flags.GeneratorIsOn ? "On" : "Off");
		cabin.enabled = Flags.GeneratorIsOn;
		// The hum plays only while the generator is on and sound is enabled.
		audioSource.enabled = Flags.GeneratorIsOn && Settings.Sound;
	}
	
	public EventResponse HandleEvent(string type, string action)
	{
		if (type == "Arrive" && action == "Click" && Flags.GeneratorIsOn && !Flags.DropsyHasPictureHalf1)
		{
			Flags.GeneratorIsOn = false;
			SoundPlayer.Play("Audio/Sounds/new sounds/misc new sounds/generator-off");
			return EventResponse.Handled;
		}
		return EventResponse.Unhandled;
	}
}
