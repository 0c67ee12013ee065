/*
 * Queues the "Go Away" line, spoken by this object, as a Director step.
 */
using UnityEngine;

public class BehaviourRCVShaman : MonoBehaviour {
	public void TellDropsyToGoAway() {
		Director.Enqueue(Dialogue2.ScriptPlay("Go Away", gameObject));
	}
}
