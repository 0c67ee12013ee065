public static class Settings {
	/// <summary>
	/// True while sound is on.
	/// </summary>
	public static bool Sound = true;
}
