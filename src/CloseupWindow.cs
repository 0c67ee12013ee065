using UnityEngine;

/// <summary>
/// The window that shows one closeup at a time.
/// </summary>
public static class CloseupWindow {
	/// <summary>
	/// The closeup shown, or null.
	/// </summary>
	public static Transform Shown { get; private set; }

	public static void Show(Transform closeup) {
		Shown = closeup;
	}

	public static void Close() {
		Shown = null;
	}
}
