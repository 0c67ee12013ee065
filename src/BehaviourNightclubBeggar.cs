/*
 * Runs a beggar who asks for money, refuses hugs and leaves once any coin is given. Start removes
 * him if he has already been paid, and after the preacher flag is set it hides him at night.
 * HandleEvent passes arrivals to Arrive, which routes clicks, hugs and any action whose name
 * contains "Coin".
 */
using UnityEngine;
 
public class BehaviourNightclubBeggar : MonoBehaviour, IHandleEvents
{
	public Transform WalkoffPoint;

	private Walker walker;
	private AnimationManager manager;

	public Sprite CoinSprite;


	#region Unity
	
	private void Start()
	{
		walker = gameObject.GetComponent<Walker>();
		manager = gameObject.GetComponent<AnimationManager>();

		// Destroy is deferred, so the check below still runs in this Start call even when he is
		// being removed.
		if (Flags.NightclubBeggarWasGivenCoin)
			Destroy(gameObject);

		if (Flags.PreacherHasChanged)
			gameObject.SetActive(Clock.CurrentTime != TimeOfDay.Night);
	}
	
	#endregion

	#region Interaction
	
	public EventResponse HandleEvent(string type, string action)
	{
		if (type == "Arrive")
		{
			return Arrive(action);
		}
		return EventResponse.Unhandled;
	}

	private EventResponse Arrive(string action)
	{
		if (action == "Click")
		{
			Click();
		}
		else if (action == "Hug")
		{
			Hug();
		}
		else if (action.Contains("Coin"))
		{
			ReceiveCoin(action);
		}
		else
			return EventResponse.Unhandled;

		return EventResponse.Handled;
	}

	private void Click()
	{
		Dialogue2.Find("Beg", gameObject).Play();
	}

	private void Hug()
	{
		manager.PlayCustom("No");
		Dialogue2.Find("Beggar Angry", gameObject).Play();
		Player.Dropsy.EnqueueScared();
	}

	private void ReceiveCoin(string coinName)
	{
		Inventory.Remove(coinName);
		// Set right away, before any of the queued steps run, so Start removes him whenever the
		// scene next loads.
		Flags.NightclubBeggarWasGivenCoin = true;
		Dropsy dropsy = Player.Dropsy;
		Dialogue2 thanks = Dialogue2.Find("Beggar Thank You", gameObject);
		// The thanks step waits for both his animation and the dialogue to finish. He then walks
		// to WalkoffPoint and destroys himself on arrival, and the success sounds follow.
		Director.Enqueue(
			ScriptEvent.Do(() => dropsy.GiveObject(CoinSprite)).Until(dropsy.manager.NotPlayingCustom),
			ScriptEvent.Do(() =>
			{
				thanks.Play();
				manager.PlayCustom("Thank You");
			}).Until(() => manager.NotPlayingCustom() && thanks.IsFinished()),
			walker.ScriptWalkTo(WalkoffPoint.position.x, WalkoffPoint.position.y, Directions.None, () =>
			{
				Destroy(gameObject);
			}),
			ScriptEvent.Do(() => SoundPlayer.Play("Audio/Sounds/UISounds/incidental-puzzlesolve")),
			ScriptEvent.Do(Dropsy.SoundDelighted)
			);
	}

	#endregion
}
