/*
 * Makes the gate keeper swallow Dropsy when he comes within 70 units of it horizontally, then
 * fades out and sends him to a sleep scene to wake in bed. Update checks the distance each frame,
 * and EatPlayer queues the whole sequence, guarded by the eating field.
 */
using UnityEngine;

public class BehaviourGateKeeper : MonoBehaviour {
	private AnimationController mouth;
	private AnimationController tongue;
	private Transform front;

	/// <summary>
	/// Set on the first trigger and not cleared here, so the sequence is queued only once per
	/// instance.
	/// </summary>
	private bool eating;

	private void Start() {
		mouth = this.transform.FindChild("Gate Keeper Mouth").GetComponent<AnimationController>();
		tongue = this.transform.FindChild("Gate Keeper Tongue").GetComponent<AnimationController>();
		// The tongue and front layer are shrunk so they stay out of sight until the mouth is open.
		tongue.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		tongue.Play("Idle");
		front = this.transform.FindChild("FrontLayer");
		front.localScale = new Vector3(0, 0, 0);
	}

	private void Update() {
		Vector3 dropsyPos = Player.Dropsy.transform.position;
		if (dropsyPos.x > this.transform.position.x - 70
			&& dropsyPos.x < this.transform.position.x + 70 
			&& !eating) {
			EatPlayer();
		}
	}

	private void EatPlayer() {
		eating = true;

		Walker walker = Player.Dropsy.walker;
		var dropsyRenderer = Player.Dropsy.GetComponentInChildren<AnimationController>();
		Director.Enqueue(
			walker.ScriptWalkTo(this.transform.position.x - 10, this.transform.position.y - 48, Directions.Right),
			SoundPlayer.ScriptPlay("Audio/Sounds/Characters/gcsnd"),
			mouth.PlayAnimationToEnd("Awaken"),
			mouth.PlayAnimationToEnd("Open"),
			mouth.ScriptPlay("Idle Open"),
			ScriptEvent.Do(delegate() {
				front.localScale = new Vector3(1, 1, 1);
				tongue.transform.localScale = new Vector3(1, 1, 1);
			}),
			tongue.PlayAnimationToEnd("Tongue"),
			ScriptEvent.Do(delegate() {
				SoundPlayer.Play("Audio/Sounds/new sounds/finalsounds-gatekeeper-whipcrack");
				front.localScale = new Vector3(0, 0, 0);
				// Zero alpha hides Dropsy as if swallowed, while the front layer and tongue shrink
				// away.
				dropsyRenderer.Tint.a = 0;
				tongue.transform.localScale = new Vector3(0, 0, 0);
			}),
			ScriptEvent.Do(delegate() {
				mouth.Play("Swallow", 7, delegate() {
					SoundPlayer.Play("Audio/Sounds/new sounds/finalsounds-gatekeeper-gulp");
				});
			}),
			1.5f,
			ScreenFader.ScriptFadeOut(),
			2,
			ScriptEvent.Do(delegate() {
				// Falls back to BigTop Living Area when no sleep scene name is stored.
				SceneBridge.ChangeToScene( string.IsNullOrEmpty(Strings.SleepScene) ? "BigTop Living Area" : Strings.SleepScene);
			}),
			ScriptEvent.Do(delegate() {
				GameObject.Find("Bed").GetComponent<Bed>().EnqueueWakeUp();
			})
		);
	}
}
