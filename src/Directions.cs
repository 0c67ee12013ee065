/// <summary>
/// None keeps the facing as it is.
/// </summary>
public enum Directions {
	None,
	Up,
	UpRight,
	Right,
	DownRight,
	Down,
	DownLeft,
	Left,
	UpLeft
}
