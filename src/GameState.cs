/*
 * Keeps named whole numbers in a dictionary; a name matches only exactly, spaces and case
 * included, and SetNumber overwrites.
 */
using System.Collections.Generic;

public static class GameState {
	private static readonly Dictionary<string, int> numbers = new Dictionary<string, int>();

	/// <summary>
	/// 0 for a name never set.
	/// </summary>
	public static int GetNumber(string name) {
		int number;
		numbers.TryGetValue(name, out number);
		return number;
	}

	public static void SetNumber(string name, int value) {
		numbers[name] = value;
	}
}
