using System;
using UnityEngine;

/// <summary>
/// Plays named frame animations on its SpriteRenderer, drawn in Tint. One it does not hold has no
/// frames and ends as it starts.
/// </summary>
public class AnimationController : MonoBehaviour {
	[Serializable]
	public class Animation {
		public string Name;
		public Sprite[] Frames = new Sprite[0];
		public float FramesPerSecond = 10f;
		public bool Loop;
	}

	/// <summary>
	/// Scene data: the animations it holds.
	/// </summary>
	public Animation[] Animations = new Animation[0];

	/// <summary>
	/// The colour it draws in; alpha 0 hides the character.
	/// </summary>
	public Color Tint = Color.white;

	private SpriteRenderer spriteRenderer;
	private Animation current;
	private string currentName;
	private bool looping;
	private float time;
	private Action onEnd;
	private bool interrupting;
	private string resumeName;
	private int watchedFrame = -1;
	private Action onFrame;

	void Awake() {
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Loops it; no restart if it is already on. While an interrupt plays, this only changes what
	/// the interrupt goes back to.
	/// </summary>
	public void Play(string name) {
		if (interrupting)
			resumeName = name;
		else if (name != currentName)
			Begin(name, true, null, false);
	}

	/// <summary>
	/// Plays it and calls onFrame once, when that frame shows.
	/// </summary>
	public void Play(string name, int frame, Action onFrame) {
		Play(name);
		watchedFrame = frame;
		this.onFrame = onFrame;
	}

	/// <summary>
	/// Plays it once and calls onEnd at its end.
	/// </summary>
	public void PlayOnce(string name, Action onEnd) {
		Begin(name, false, onEnd, false);
	}

	/// <summary>
	/// A step: plays it once, finished at its end.
	/// </summary>
	public ScriptEvent PlayAnimationToEnd(string name) {
		bool ended = false;
		return ScriptEvent.Do(() => PlayOnce(name, () => ended = true)).Until(() => ended);
	}

	/// <summary>
	/// A step: starts it looping and finishes at once.
	/// </summary>
	public ScriptEvent ScriptPlay(string name) {
		return ScriptEvent.Do(() => Play(name));
	}

	/// <summary>
	/// Plays it once, then goes back to what it interrupted.
	/// </summary>
	public void PlayAsInterrupt(string name) {
		Begin(name, false, null, true);
	}

	public bool IsLooping(string name) {
		Animation animation = Find(name);
		return animation != null && animation.Loop;
	}

	private Animation Find(string name) {
		return Array.Find(Animations, animation => animation.Name == name);
	}

	private int FrameCount {
		get { return current == null ? 0 : current.Frames.Length; }
	}

	private void Begin(string name, bool loop, Action end, bool interrupt) {
		if (interrupt && !interrupting)
			resumeName = currentName;
		interrupting = interrupt;
		current = Find(name);
		currentName = name;
		looping = loop;
		onEnd = end;
		time = 0;
		watchedFrame = -1;
		if (FrameCount == 0 && !loop)
			End();
		else
			Show(0);
	}

	private void End() {
		Action end = onEnd;
		current = null;
		currentName = null;
		onEnd = null;
		if (interrupting) {
			interrupting = false;
			Play(resumeName);
		}
		if (end != null)
			end();
	}

	private void Show(int frame) {
		if (frame < FrameCount && spriteRenderer != null)
			spriteRenderer.sprite = current.Frames[frame];
		if (frame == watchedFrame && onFrame != null) {
			Action shown = onFrame;
			onFrame = null;
			shown();
		}
	}

	void Update() {
		if (spriteRenderer != null)
			spriteRenderer.color = Tint;
		if (FrameCount == 0)
			return;
		time += Time.deltaTime;
		int frame = (int)(time * current.FramesPerSecond);
		if (frame >= FrameCount && !looping)
			End();
		else
			Show(frame % FrameCount);
	}
}
