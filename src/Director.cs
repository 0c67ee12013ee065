using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the queued script steps in order: a ScriptEvent until it has finished, a number (int,
/// float or double) as a wait of that many seconds; null is skipped. At most one step starts in a
/// frame, so the step after a scene change finds the new scene's objects.
/// </summary>
public class Director : MonoBehaviour {
	private static Director instance;

	private readonly Queue<object> steps = new Queue<object>();
	private object current;
	private float waitLeft;

	/// <summary>
	/// True while steps are queued or running.
	/// </summary>
	public static bool BlockControl {
		get { return instance != null && (instance.current != null || instance.steps.Count > 0); }
	}

	public static void Enqueue(params object[] steps) {
		if (instance == null) {
			GameObject director = new GameObject("Director");
			DontDestroyOnLoad(director);
			instance = director.AddComponent<Director>();
		}
		foreach (object step in steps)
			instance.steps.Enqueue(step);
	}

	void Update() {
		if (current == null) {
			while (steps.Count > 0 && steps.Peek() == null)
				steps.Dequeue();
			if (steps.Count == 0)
				return;
			current = steps.Dequeue();
			if (current is ScriptEvent)
				((ScriptEvent)current).Start();
			else
				waitLeft = Convert.ToSingle(current) + Time.deltaTime;
		}
		ScriptEvent step = current as ScriptEvent;
		if (step == null) {
			waitLeft -= Time.deltaTime;
			// Below a thousandth of a second, what is left is the rounding of the frame times.
			if (waitLeft < 0.001f)
				current = null;
		} else if (step.IsFinished()) {
			step.Finish();
			current = null;
		}
	}
}
