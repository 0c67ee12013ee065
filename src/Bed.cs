using UnityEngine;

public class Bed : MonoBehaviour {
	/// <summary>
	/// Queues Dropsy waking in this bed: he stands at it, visible again, the screen fades in and
	/// he plays "Wake Up".
	/// </summary>
	public void EnqueueWakeUp() {
		Director.Enqueue(
			ScriptEvent.Do(() => {
				Player.Dropsy.walker.Stop();
				Player.Dropsy.transform.position = transform.position;
				Player.Dropsy.GetComponentInChildren<AnimationController>().Tint.a = 1;
			}),
			ScreenFader.ScriptFadeIn(),
			Player.Dropsy.manager.ScriptedPlayCustom("Wake Up")
		);
	}
}
