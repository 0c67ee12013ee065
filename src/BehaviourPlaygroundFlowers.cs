/*
 * Handles a flower bed that moves from dead, to dug up by Eughh, to replanted with the soil
 * flower. Update shows the dead sprite until the bed is dug or planted and the live sprite once
 * planted, and disables clicking after planting. HandleEvent ignores everything after planting.
 * Digging and planting go ahead only at dusk or night; during the day the flower girl reacts
 * instead, through her BehaviourPlaygroundGirl component.
 */
using UnityEngine;
 
public class BehaviourPlaygroundFlowers : MonoBehaviour, IHandleEvents
{
    private Clickable clickable;
    private SpriteRenderer dead;
    private SpriteRenderer alive;

    private GameObject flowergirl;


    #region Unity
    
    private void Awake()
    {
        clickable = GetComponent<Clickable>();
        dead = transform.FindChild("Sprite-Dead").GetComponent<SpriteRenderer>();
        alive = transform.FindChild("Sprite-Alive").GetComponent<SpriteRenderer>();

        flowergirl = GameObject.Find("Flower Girl");
    }
    
    private void Start()
    {
    }

    private void Update()
    {
        // Between digging and planting, neither sprite is shown, leaving the bed empty.
        dead.enabled = !Flags.FlowerHasBeenDug && !Flags.FlowerHasBeenPlanted;
        alive.enabled = Flags.FlowerHasBeenPlanted;
        clickable.Disabled = Flags.FlowerHasBeenPlanted;
    }

    #endregion

    #region Interaction

    public EventResponse HandleEvent(string type, string action)
    {
        // Planting finishes the bed: every later event is left Unhandled.
        if (Flags.FlowerHasBeenPlanted)
            return EventResponse.Unhandled;

        // Dusk and Night count as evening; at any other time of day the girl reacts instead of the
        // action taking place.
        bool isEvening = Clock.CurrentTime == TimeOfDay.Dusk || Clock.CurrentTime == TimeOfDay.Night;

        if (type == "Arrive")
        {
            // Every arrival is reported Handled. Any action not matched here, including "Flower
            // with Soil" before digging, makes the player shrug.
            if (action == "Click")
            {
                Player.Dropsy.EnqueueShrug();
                if (!Flags.FlowerHasBeenDug)
                {
                    Director.Enqueue(Dialogue2.ScriptPlay("I Can Dig!", Player.Eughh.gameObject));
                }
            }
            else if (action == "Eughh")
            {
                // An "Eughh" arrival at evening digs again even when FlowerHasBeenDug is already
                // set. By day, CryAboutDigging makes her ponder if she has seen the soil flower,
                // and cry otherwise.
                if (isEvening)
                {
                    DigFlowers();
                }
                else
                {
                    flowergirl.GetComponent<BehaviourPlaygroundGirl>().CryAboutDigging();
                }
            }
            else if (action == "Flower with Soil" && Flags.FlowerHasBeenDug)
            {
                if (isEvening)
                {
                    PlantFlower();
                }
                else
                {
                    GirlWantsLiveFlower();
                }
            }
            else
                Player.FireEvent("Shrug");

            return EventResponse.Handled;
        }

        return EventResponse.Unhandled;
    }

    private void DigFlowers()
    {
        Director.Enqueue(
        Player.Eughh.walker.ScriptWalkTo(transform.position.x+10, transform.position.y + 8),
        Player.Eughh.manager.ScriptedPlayCustom("Dig"),
        ScriptEvent.Do(() => { Flags.FlowerHasBeenDug = true; })
        );
    }

    private void PlantFlower ()
    {
        Director.Enqueue(
            Player.Dropsy.manager.ScriptedPlayCustom("Put Down"),
            ScriptEvent.Do(() =>
            {
                Flags.FlowerHasBeenPlanted = true;
                Inventory.Remove("Flower with Soil");
                Dropsy.SoundDelighted();
                SoundPlayer.Play("Audio/Sounds/UISounds/incidental-puzzlesolve");
            }),
            Player.Dropsy.manager.ScriptedPlayCustom("Dance")
            );
    }

    /// <summary>
    /// Starts the girl's ponder animation and dialogue together in one step, through the flowergirl
    /// object cached in Awake.
    /// </summary>
    private void GirlWantsLiveFlower ()
    {
        Director.Enqueue(
            ScriptEvent.Do(() =>
            {
                flowergirl.GetComponent<AnimationManager>().PlayCustom("Ponder");
                Dialogue2.Play("Think About Live Flower", flowergirl);
            })
        );
    }

    #endregion
}
