using UnityEngine;

/// <summary>
/// Plays sounds once on an AudioSource of its own, kept across scene loads; nothing while
/// Settings.Sound is off.
/// </summary>
public class SoundPlayer : MonoBehaviour {
	private static AudioSource source;

	public static void Play(string path) {
		if (!Settings.Sound)
			return;
		if (source == null) {
			GameObject player = new GameObject("Sound Player");
			DontDestroyOnLoad(player);
			source = player.AddComponent<AudioSource>();
		}
		source.PlayOneShot(Resources.Load<AudioClip>(path));
	}

	/// <summary>
	/// A step that plays the sound and finishes at once.
	/// </summary>
	public static ScriptEvent ScriptPlay(string path) {
		return ScriptEvent.Do(() => Play(path));
	}
}
