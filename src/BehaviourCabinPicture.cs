/*
 * Handles the picture half shown in the cabin closeup. A click collects it only if the shaman is
 * scared; otherwise the shaman tells Dropsy to leave.
 */
using UnityEngine;

public class BehaviourCabinPicture : MonoBehaviour, IHandleEvents {

	void Start() {
		// Start checks the flag, so reloading the scene after collection removes the picture.
		if (Flags.DropsyHasPictureHalf1)
			Destroy(gameObject);
	}
	
	public EventResponse HandleEvent(string type, string action)
	{
		if (type == "Click")
		{
			if (Flags.ShamanIsScared)
				CollectPicture();
			else				
				GetTold();
			return EventResponse.Handled;
		}
		return EventResponse.Unhandled;
	}

	void CollectPicture()
	{
		CloseupWindow.Close();
		Inventory.Add("Picture Half 1", true, transform);
		Flags.DropsyHasPictureHalf1 = true;
		Destroy(gameObject);
		SoundPlayer.Play("Audio/Sounds/UISounds/incidental-inventory");
    }

	void GetTold()
	{
		CloseupWindow.Close();
		// The shaman is found by exact object name and must carry a BehaviourRCVShaman component.
		GameObject.Find("Red Clay Shaman").GetComponent<BehaviourRCVShaman>().TellDropsyToGoAway();
	}
}
