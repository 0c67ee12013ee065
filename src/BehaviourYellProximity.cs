/*
 * From the fourth frame on, enables the yell audio only while sound is on and the birdman argument
 * is pending.
 */
using UnityEngine;

public class BehaviourYellProximity : MonoBehaviour {
	public AudioSource source;
	private int ticks;

	private void Update() {
		ticks++;
		if (ticks > 3) {
			source.enabled = Settings.Sound && Flags.BirdmanGoneToArgue && !Flags.BirdmanArgued;
		}
	}
}
