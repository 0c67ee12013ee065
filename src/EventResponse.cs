/// <summary>
/// A handler's answer; Clickable treats anything other than Handled as unhandled.
/// </summary>
public enum EventResponse {
	Handled,
	Unhandled
}
