/*
 * Shows three alien sprites one after another on a timer that starts at Awake; each is hidden at
 * first, then visible for just under five seconds in turn.
 */
using UnityEngine;

public class BehaviourAncientForestAliens : MonoBehaviour {
	private bool alienson;
	private float timer;
	private SpriteRenderer alien1, alien2, alien3;

	void Awake() {
		timer = 0f;
		alienson = true;

		alien1 = GameObject.Find("Alien 1").GetComponent<SpriteRenderer>();
		alien2 = GameObject.Find("Alien 2").GetComponent<SpriteRenderer>();
		alien3 = GameObject.Find("Alien 3").GetComponent<SpriteRenderer>();

		alien1.enabled = false;
		alien2.enabled = false;
		alien3.enabled = false;
	}

	void Update() {
		timer += Time.deltaTime;
		// With timer at 12, only the second alien is on; past 19.9, all three stay hidden.
		alien1.enabled = (timer > 5 && timer < 9.9);
		alien2.enabled = (timer > 10 && timer < 14.9);
		alien3.enabled = (timer > 15 && timer < 19.9);
	}
}
