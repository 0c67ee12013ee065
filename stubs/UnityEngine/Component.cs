// A stand-in of the Unity engine: components, and the scripts the frame loop calls.
namespace UnityEngine {
	public class Component : Object {
		internal bool awake, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() {
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>Engine.Frame calls its own Awake, Start and Update, private or public.</summary>
	public class MonoBehaviour : Behaviour {
	}
}
