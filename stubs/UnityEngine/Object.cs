// A stand-in of the Unity engine: the base of every engine object, with Unity's destroy rules.
namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			Engine.destroying.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		/// <summary>As in Unity, a destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b) {
			bool aGone = ReferenceEquals(a, null) || a.destroyed;
			bool bGone = ReferenceEquals(b, null) || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return this == other as Object;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}
}
