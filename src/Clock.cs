/// <summary>
/// Holds the time of day; it is Day until SkipForwardTo sets another.
/// </summary>
public static class Clock {
	public static TimeOfDay CurrentTime { get; private set; }

	public static void SkipForwardTo(TimeOfDay time) {
		CurrentTime = time;
	}
}
