using System.Collections.Generic;
using UnityEngine;

public static class Inventory {
	/// <summary>
	/// The item names Dropsy holds, in the order they came.
	/// </summary>
	public static readonly List<string> Items = new List<string>();

	/// <summary>
	/// announce and from only say how an inventory bar would show the new item; there is none.
	/// </summary>
	public static void Add(string item, bool announce, Transform from = null) {
		Items.Add(item);
	}

	public static void Remove(string item) {
		Items.Remove(item);
	}
}
