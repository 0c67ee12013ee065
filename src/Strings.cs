public static class Strings {
	/// <summary>
	/// The scene Dropsy sleeps in; empty until set.
	/// </summary>
	public static string SleepScene = "";
}
