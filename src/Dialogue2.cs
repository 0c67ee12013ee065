using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A named line of a speaker. Its bubble art is missing, so Play writes "speaker: name" to the log
/// and the line shows for two seconds; meanwhile the speaker's AnimationManager talks.
/// </summary>
public class Dialogue2 {
	private const float ShowSeconds = 2f;
	private static readonly List<Dialogue2> showing = new List<Dialogue2>();

	private readonly string name;
	private readonly GameObject speaker;
	private float endsAt;

	private Dialogue2(string name, GameObject speaker) {
		this.name = name;
		this.speaker = speaker;
	}

	public static Dialogue2 Find(string name, GameObject speaker) {
		return new Dialogue2(name, speaker);
	}

	public static void Play(string name, GameObject speaker) {
		Find(name, speaker).Play();
	}

	/// <summary>
	/// A step that plays the line and finishes when it has.
	/// </summary>
	public static ScriptEvent ScriptPlay(string name, GameObject speaker) {
		Dialogue2 dialogue = Find(name, speaker);
		return ScriptEvent.Do(dialogue.Play).Until(dialogue.IsFinished);
	}

	public void Play() {
		Debug.Log(speaker.name + ": " + name);
		// A hundredth of a second spares the rounding of the frame times.
		endsAt = Time.time + ShowSeconds - 0.01f;
		showing.Add(this);
	}

	public bool IsFinished() {
		return Time.time >= endsAt;
	}

	/// <summary>
	/// Whether a line of this speaker is showing.
	/// </summary>
	public static bool IsSpeaking(GameObject speaker) {
		showing.RemoveAll(dialogue => dialogue.IsFinished() || dialogue.speaker == null);
		return showing.Exists(dialogue => dialogue.speaker == speaker);
	}
}
