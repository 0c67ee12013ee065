using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scenes the tests play in, with the example's host: Dropsy stands at (0, -60) and
/// Eughh at (-20, -70).
/// </summary>
static class Stage {
	public static readonly List<string> Log = new List<string>();

	/// <summary>
	/// A new game in that scene; build makes each scene's objects, by the scene's name.
	/// </summary>
	public static void Open(string scene, Action<string> build) {
		Engine.Reset();
		Flags.Values.Clear();
		Inventory.Items.Clear();
		Achievements.Unlocked.Clear();
		Clock.SkipForwardTo(TimeOfDay.Day);
		Settings.Sound = true;
		CameraSystem.ActiveInCutscene = true;
		Log.Clear();
		Application.logMessageReceived += (message, trace, type) => Log.Add(message);
		Host.Players();
		SceneManager.sceneLoaded += (loaded, mode) => build(loaded.name);
		SceneManager.LoadScene(scene);
		Engine.Frame();
		Engine.Frame();
	}

	/// <summary>
	/// A scene of one character.
	/// </summary>
	public static void Open<T>(string name, float x = 60, float y = -40) where T : Component, new() {
		Open("Street", scene => Host.Character<T>(name, x, y));
	}

	/// <summary>
	/// A plain object with a SpriteRenderer.
	/// </summary>
	public static GameObject Add(string name, float x = 0, float y = 0, GameObject parent = null) {
		GameObject added = new GameObject(name);
		added.transform.position = new Vector3(x, y, 0);
		added.transform.parent = parent == null ? null : parent.transform;
		added.AddComponent<SpriteRenderer>();
		return added;
	}

	public static T Add<T>(string name, float x = 0, float y = 0) where T : Component, new() {
		GameObject added = Add(name, x, y);
		added.AddComponent<Clickable>();
		return added.AddComponent<T>();
	}

	/// <summary>
	/// Clicks the object with the action, then runs frames until Dropsy stands still and no
	/// script runs.
	/// </summary>
	public static void Click(string name, string action) {
		GameObject.Find(name).GetComponent<Clickable>().Click(action);
		Host.Settle();
	}

	public static void Run(float seconds) {
		for (int frame = 0; frame < seconds * 30; frame++)
			Engine.Frame();
	}

	public static string Shown(GameObject obj) {
		Sprite sprite = obj.GetComponent<SpriteRenderer>().sprite;
		return sprite == null ? null : sprite.name;
	}

	public static Vector3 At(string name) {
		return GameObject.Find(name).transform.position;
	}

	public static void Has(float x, float y, Vector3 position) {
		Assert.Equal(x, position.x, 0.01);
		Assert.Equal(y, position.y, 0.01);
	}
}
