/// <summary>
/// The dog.
/// </summary>
public class Eughh : Player {
	/// <summary>
	/// Eughh is in the game.
	/// </summary>
	public static bool IsAvailable {
		get { return Player.Eughh != null; }
	}

	protected override void Awake() {
		base.Awake();
		Player.Eughh = this;
	}
}
