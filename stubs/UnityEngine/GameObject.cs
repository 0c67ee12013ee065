// A stand-in of the Unity engine: a named object that holds components.
using System.Collections.Generic;

namespace UnityEngine {
	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		private bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			foreach (Component component in components)
				if (component is T)
					return (T)(object)component;
			return default(T);
		}

		/// <summary>This object first, then its children, depth first.</summary>
		public T GetComponentInChildren<T>() {
			// Unlike Unity, whose GetComponentInChildren skips inactive objects by default, this
			// stub also searches inactive objects and their children.
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++)
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			return found;
		}

		public void SetActive(bool value) {
			active = value;
		}

		/// <summary>Active objects only, as in Unity.</summary>
		public static GameObject Find(string name) {
			foreach (GameObject found in Engine.objects)
				if (found.name == name && found.activeInHierarchy)
					return found;
			return null;
		}
	}
}
