/// <summary>
/// type "Arrive": the player reached the object; action "Click", "Hug", "Eughh" (the dog sent
/// there) or an inventory item's name. type "Click": the object was clicked inside a closeup.
/// </summary>
public interface IHandleEvents {
	EventResponse HandleEvent(string type, string action);
}
