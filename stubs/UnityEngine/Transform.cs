// A stand-in of the Unity engine: where an object stands, and its place among parents and children.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		/// <summary>A direct child by name, or null.</summary>
		public Transform FindChild(string name) {
			return children.Find(child => child.name == name);
		}
	}
}
