using System.Collections.Generic;

/// <summary>
/// Unlocked achievements are kept here; no platform service is called.
/// </summary>
public static class Achievements {
	public static readonly HashSet<string> Unlocked = new HashSet<string>();

	/// <summary>
	/// Both fishing scenes have been fished.
	/// </summary>
	public static void CheckClownFish() {
		Unlock("Clown Fish", Flags.Get("Fished Road West D") && Flags.Get("Fished Red Clay South"));
	}

	public static void CheckHappyBirthday() {
		Unlock("Happy Birthday", Flags.DropsyHasPlacedDrawing && Flags.DropsyHasPlacedSock);
	}

	public static void CheckDayWalker() {
		Unlock("Day Walker", Flags.HuggedRCVGuard);
	}

	private static void Unlock(string name, bool condition) {
		if (condition)
			Unlocked.Add(name);
	}
}
