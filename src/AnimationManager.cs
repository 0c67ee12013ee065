using System;
using UnityEngine;

/// <summary>
/// Each frame sets its AnimationController to the custom animation if one plays, else
/// WalkingAnimation while its Walker walks, else TalkingAnimation while it speaks, else
/// IdleAnimation.
/// </summary>
public class AnimationManager : MonoBehaviour {
	public string IdleAnimation = "Idle";
	public string WalkingAnimation = "Walk";
	public string TalkingAnimation = "Talk";

	private AnimationController controller;
	private Walker walker;
	private string custom;
	private Action customDone;

	void Awake() {
		controller = GetComponentInChildren<AnimationController>();
		walker = GetComponent<Walker>();
	}

	void Update() {
		if (custom != null)
			return;
		if (walker != null && walker.Walking)
			controller.Play(WalkingAnimation);
		else if (Dialogue2.IsSpeaking(gameObject))
			controller.Play(TalkingAnimation);
		else
			controller.Play(IdleAnimation);
	}

	/// <summary>
	/// Plays once, then stops and calls onDone; a looping one stays until StopCustom.
	/// </summary>
	public void PlayCustom(string name, Action onDone = null) {
		custom = name;
		customDone = onDone;
		if (controller.IsLooping(name))
			controller.Play(name);
		else
			controller.PlayOnce(name, EndCustom);
	}

	/// <summary>
	/// Stops the custom animation without its onDone.
	/// </summary>
	public void StopCustom() {
		custom = null;
		customDone = null;
	}

	public bool NotPlayingCustom() {
		return custom == null;
	}

	/// <summary>
	/// A step that plays the custom animation and finishes when it ends.
	/// </summary>
	public ScriptEvent ScriptedPlayCustom(string name) {
		return ScriptEvent.Do(() => PlayCustom(name)).Until(NotPlayingCustom);
	}

	private void EndCustom() {
		Action done = customDone;
		StopCustom();
		if (done != null)
			done();
	}
}
