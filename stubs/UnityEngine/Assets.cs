// A stand-in of the Unity engine: sprites and sounds, the components that show and play them, and
// Resources. The project ships no art or audio, so every asset loads as a blank placeholder.
namespace UnityEngine {
	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>The stand-in's speaker writes what it plays as a log line.</summary>
	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			Debug.Log("sound " + clip.name);
		}
	}

	public static class Resources {
		/// <summary>A blank placeholder named by its path.</summary>
		public static T Load<T>(string path) where T : Object, new() {
			T asset = new T();
			asset.name = path;
			return asset;
		}
	}
}
