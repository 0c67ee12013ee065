using System;
using UnityEngine;

/// <summary>
/// The black cover over the screen.
/// </summary>
public static class ScreenFader {
	private const float FadeSeconds = 1f;

	/// <summary>
	/// 0 is clear, 1 is fully black.
	/// </summary>
	public static float Opacity { get; private set; }

	public static ScriptEvent ScriptFadeOut() {
		return FadeTo(1);
	}

	public static ScriptEvent ScriptFadeIn() {
		return FadeTo(0);
	}

	/// <summary>
	/// The Director asks the condition once a frame, so each asking moves the cover a frame's
	/// worth, and the step ends when the cover is there.
	/// </summary>
	private static ScriptEvent FadeTo(float target) {
		return ScriptEvent.Do(() => { }).Until(() => {
			float step = Time.deltaTime / FadeSeconds;
			Opacity = target > Opacity ? Math.Min(target, Opacity + step) : Math.Max(target, Opacity - step);
			return Opacity == target;
		});
	}
}
