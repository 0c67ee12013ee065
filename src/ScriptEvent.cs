using System;

/// <summary>
/// A step of a Director script. It runs its action when it starts; with Until it finishes on the
/// first frame the condition holds, else at once; Finally runs as it finishes.
/// </summary>
public class ScriptEvent {
	private readonly Action action;
	private Func<bool> condition;
	private Action last;

	private ScriptEvent(Action action) {
		this.action = action;
	}

	public static ScriptEvent Do(Action action) {
		return new ScriptEvent(action);
	}

	public static ScriptEvent Do(Action<string> action, string argument) {
		return new ScriptEvent(() => action(argument));
	}

	public ScriptEvent Until(Func<bool> condition) {
		this.condition = condition;
		return this;
	}

	public ScriptEvent Finally(Action last) {
		this.last = last;
		return this;
	}

	internal void Start() {
		action();
	}

	/// <summary>
	/// Asked once a frame by the Director, the first time on the frame the step starts.
	/// </summary>
	internal bool IsFinished() {
		return condition == null || condition();
	}

	internal void Finish() {
		if (last != null)
			last();
	}
}
