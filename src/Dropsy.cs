using UnityEngine;

/// <summary>
/// The clown, the player under control.
/// </summary>
public class Dropsy : Player {
	/// <summary>
	/// The picture he holds out while he gives, or null.
	/// </summary>
	public Sprite Holding { get; private set; }

	protected override void Awake() {
		base.Awake();
		Player.Dropsy = this;
		Current = this;
	}

	/// <summary>
	/// Plays "Give" holding the item's picture.
	/// </summary>
	public void GiveItem(string item) {
		GiveObject(Resources.Load<Sprite>("Graphics/Inventory/" + item));
	}

	public void GiveObject(Sprite sprite) {
		Holding = sprite;
		manager.PlayCustom("Give", () => Holding = null);
	}

	/// <summary>
	/// A step: GiveItem, finished when the animation ends.
	/// </summary>
	public ScriptEvent ScriptGiveItem(string item) {
		return ScriptEvent.Do(GiveItem, item).Until(manager.NotPlayingCustom);
	}

	public static void SoundSad() {
		SoundPlayer.Play("Audio/Sounds/Characters/Dropsy/dropsy-sad");
	}

	public static void SoundDelighted() {
		SoundPlayer.Play("Audio/Sounds/Characters/Dropsy/dropsy-delighted");
	}
}
