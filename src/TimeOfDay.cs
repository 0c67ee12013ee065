/// <summary>
/// The times of day; Day, the first, is where Clock starts.
/// </summary>
public enum TimeOfDay {
	Day,
	Dusk,
	Night
}
