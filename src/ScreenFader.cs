using System;
using UnityEngine;

/// <summary>
/// The black cover over the screen. A fade step starts the cover moving and finishes at once;
/// the cover gets there a second later, whatever steps run meanwhile.
/// </summary>
public class ScreenFader : MonoBehaviour {
	private const float FadeSeconds = 1f;
	private static ScreenFader instance;
	private float opacity, target;

	/// <summary>
	/// 0 is clear, 1 is fully black.
	/// </summary>
	public static float Opacity {
		get { return instance == null ? 0 : instance.opacity; }
	}

	public static ScriptEvent ScriptFadeOut() {
		return FadeTo(1);
	}

	public static ScriptEvent ScriptFadeIn() {
		return FadeTo(0);
	}

	private static ScriptEvent FadeTo(float target) {
		return ScriptEvent.Do(() => {
			if (instance == null) {
				GameObject fader = new GameObject("Screen Fader");
				DontDestroyOnLoad(fader);
				instance = fader.AddComponent<ScreenFader>();
			}
			instance.target = target;
		});
	}

	void Update() {
		float step = Time.deltaTime / FadeSeconds;
		opacity = target > opacity ? Math.Min(target, opacity + step) : Math.Max(target, opacity - step);
	}
}
