/*
 * Shows one combination-lock digit, 0–5, that advances by one on each click and wraps from 5 to 0.
 * The value is stored in GameState under the object's name, so it outlives the object. The six
 * digit sprites are loaded once into a static array shared by every roller.
 */
using UnityEngine;

public class BehaviourLockRoller : MonoBehaviour, IHandleEvents
{
	private static Sprite[] numbers;
	private SpriteRenderer spriteRenderer;

	#region Accessors

	/// <summary>
	/// The getter maps any stored value outside 0–5 to 0. The setter wraps 6 to 0 and -1 to 5,
	/// stores the value, then shows the matching sprite; for example, clicking at 5 gives 6, which
	/// is stored and drawn as 0.
	/// </summary>
	public int Number
	{
		get
		{
			int num = GameState.GetNumber(gameObject.name);
			// Just in case
			if(num<0 || num>5)
				num = 0;
			return num;
		}
		private set
		{
			if(value>5) value = 0;
			if(value<0) value = 5;
			GameState.SetNumber(gameObject.name, value);
			spriteRenderer.sprite = numbers[value];
		}
	}

	#endregion

	private void Start()
	{
		if(numbers == null)
			numbers = new Sprite[6]
			{
				Resources.Load<Sprite>("Graphics/City/Closeups/combonumbers1"),
				Resources.Load<Sprite>("Graphics/City/Closeups/combonumbers2"),
				Resources.Load<Sprite>("Graphics/City/Closeups/combonumbers3"),
				Resources.Load<Sprite>("Graphics/City/Closeups/combonumbers4"),
				Resources.Load<Sprite>("Graphics/City/Closeups/combonumbers5"),
				Resources.Load<Sprite>("Graphics/City/Closeups/combonumbers6")
			};
	
		spriteRenderer = GetComponent<SpriteRenderer>();
		// Assigns the stored value to itself only to run the setter, which draws the saved digit;
		// spriteRenderer must already be fetched because the setter uses it.
		Number = Number;
	}

	#region Interaction
	
	public EventResponse HandleEvent(string type, string action)
	{
		if (type == "Click")
		{
			Number++;
			return EventResponse.Handled;
		}
		return EventResponse.Unhandled;
	}
	
	#endregion
}
