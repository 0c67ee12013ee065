using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part: builds a street, clicks each "object: action" line of standard input
/// and runs frames until Dropsy stands still and no script runs.
/// </summary>
public static class Host {
	public static void Main() {
		Players();
		SceneManager.sceneLoaded += (scene, mode) => {
			Character<BehaviourFBIGuy>("FBI Guy", -100, -40);
			Character<BehaviourVolunteerHappy>("Volunteer", -50, -40);
			Character<BehaviourBootlegger>("Bootlegger", 50, -40);
			Character<BehaviourHipster>("Hipster", 100, -40);
			Character<BehaviourStoopGirlOne>("Stoop Girl", 150, -40);
		};
		SceneManager.LoadScene("Street");
		Engine.Frame();
		Engine.Frame();
		Inventory.Add("Pearl Necklace", false);
		Inventory.Add("Rare Album", false);
		Inventory.Add("Flower", false);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] parts = line.Split(new[] { ": " }, 2, StringSplitOptions.None);
			GameObject target = GameObject.Find(parts[0].Trim());
			if (target == null || target.GetComponent<Clickable>() == null) {
				Console.WriteLine("There is no \"" + parts[0].Trim() + "\" to click here.");
				continue;
			}
			if (parts.Length < 2) {
				Console.WriteLine("No action for \"" + parts[0].Trim() + "\": write <object>: <action>.");
				continue;
			}
			string action = parts[1].Trim();
			if (action != "Click" && action != "Hug" && action != "Eughh" && !Inventory.Items.Contains(action)) {
				Console.WriteLine("Dropsy holds no \"" + action + "\".");
				continue;
			}
			target.GetComponent<Clickable>().Click(action);
			Settle();
		}
		Console.WriteLine("Inventory: " + string.Join(", ", Inventory.Items));
		Console.WriteLine("Flags: " + string.Join(", ", Flags.Values.Where(flag => flag.Value).Select(flag => flag.Key)));
	}

	/// <summary>
	/// Dropsy and Eughh, who wake as players and are kept across scene loads.
	/// </summary>
	public static void Players() {
		Character<Dropsy>("Dropsy", 0, -60, "Give", "Hug Success Side", "Hug Success Low", "Shrug", "Sad Sigh", "Put Down");
		Character<Eughh>("Eughh", -20, -70, "Dig", "Bark");
	}

	/// <summary>
	/// A character at (x, y) with its scripts; each named animation has four blank frames.
	/// </summary>
	public static GameObject Character<T>(string name, float x, float y, params string[] animations) where T : Component, new() {
		GameObject character = new GameObject(name);
		character.transform.position = new Vector3(x, y, 0);
		character.AddComponent<SpriteRenderer>();
		character.AddComponent<AnimationController>().Animations = animations.Select(animation => Animation(animation, 4)).ToArray();
		character.AddComponent<Walker>();
		character.AddComponent<AnimationManager>();
		character.AddComponent<Clickable>();
		character.AddComponent<T>();
		return character;
	}

	/// <summary>
	/// An animation of blank frames named "name 0", "name 1" and so on, at ten a second.
	/// </summary>
	public static AnimationController.Animation Animation(string name, int frames) {
		return new AnimationController.Animation {
			Name = name,
			Frames = Enumerable.Range(0, frames).Select(frame => Resources.Load<Sprite>(name + " " + frame)).ToArray()
		};
	}

	/// <summary>
	/// Runs frames until Dropsy stands still and no script runs, a minute at most.
	/// </summary>
	public static void Settle() {
		for (int frame = 0; frame < 1800 && (frame == 0 || Director.BlockControl || Player.Dropsy.walker.Walking || !Player.Dropsy.manager.NotPlayingCustom()); frame++)
			Engine.Frame();
	}
}
