// A stand-in of the Unity engine: the host's frame loop, the one member that is not Unity's.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 1f / 30f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroying = new List<Object>();
		private static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		private static int frames;

		/// <summary>
		/// Runs a frame of 1/30 s: Awake for every component not yet awake, Start for those not
		/// started, Update for the enabled scripts of active objects, then the destroys and the scene
		/// load that are due.
		/// </summary>
		public static void Frame() {
			frames++;
			Time.time = frames * FrameTime;
			foreach (MonoBehaviour script in Scripts())
				if (!script.awake) {
					script.awake = true;
					Send(script, "Awake");
				}
			foreach (MonoBehaviour script in Scripts())
				if (script.awake && !script.started && script.enabled) {
					script.started = true;
					Send(script, "Start");
				}
			foreach (MonoBehaviour script in Scripts())
				if (script.started && script.enabled && script.gameObject.activeInHierarchy && !script.destroyed)
					Send(script, "Update");
			foreach (Object obj in destroying.ToArray())
				Remove(obj);
			destroying.Clear();
			if (SceneManager.pending != null) {
				foreach (GameObject obj in objects.ToArray())
					if (!Root(obj).kept)
						Remove(obj);
				SceneManager.Activate(SceneManager.pending);
			}
		}

		/// <summary>Clears every object, the time, the scene and the listeners, for a new run.</summary>
		public static void Reset() {
			foreach (GameObject obj in objects.ToArray())
				Remove(obj);
			destroying.Clear();
			frames = 0;
			Time.time = 0;
			SceneManager.Reset();
			Application.Reset();
		}

		/// <summary>The scripts of active objects, as they stand when the phase begins.</summary>
		private static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject obj in objects)
				if (obj.activeInHierarchy)
					foreach (Component component in obj.components)
						if (component is MonoBehaviour)
							scripts.Add((MonoBehaviour)component);
			return scripts;
		}

		private static GameObject Root(GameObject obj) {
			return obj.transform.parent == null ? obj : Root(obj.transform.parent.gameObject);
		}

		/// <summary>
		/// Calls the script's own method of that name, as Unity does, if it has one. As in Unity, an
		/// exception it throws is logged and the frame goes on.
		/// </summary>
		private static void Send(MonoBehaviour script, string message) {
			Type type = script.GetType();
			MethodInfo method;
			if (!messages.TryGetValue(type.FullName + "." + message, out method)) {
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[type.FullName + "." + message] = method;
			}
			try {
				if (method != null)
					method.Invoke(script, null);
			} catch (TargetInvocationException error) {
				Debug.Log(error.InnerException.GetType().Name + ": " + error.InnerException.Message);
			}
		}

		/// <summary>A game object goes with its children and components.</summary>
		private static void Remove(Object obj) {
			GameObject gameObject = obj as GameObject;
			if (ReferenceEquals(gameObject, null)) {
				Component component = (Component)obj;
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			obj.destroyed = true;
			objects.Remove(gameObject);
			gameObject.transform.parent = null;
			foreach (Component component in gameObject.components)
				component.destroyed = true;
			foreach (Transform child in gameObject.transform.children.ToArray())
				Remove(child.gameObject);
		}
	}
}
