// Stand-in for the Unity engine, which can't be had here: cameras, renderers, text, sound and particles,
// which keep their state and draw or play nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float orthographicSize;
		public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(); } }
	}

	public class Material {
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material own;
		public Material material { get { return own ?? (own = new Material()); } }
		internal override Component Copy() {
			var copy = (Renderer)base.Copy();
			copy.own = null;
			return copy;
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class Sprite : Object { }
	public class Texture : Object { }
	public class AudioClip : Object { }

	public class TextMesh : Component {
		public string text;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Color color;
	}

	public class GUIText : Behaviour {
		public string text;
		public Color color;
	}

	public class AudioSource : Behaviour {
		public float pitch = 1f, volume = 1f;
		public bool mute;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play marks the source as playing until Stop, with no clip length involved; in Unity,
		/// isPlaying turns false by itself once a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public class ParticleSystem : Component {
		public float startLifetime = 5f;
		public bool enableEmission = true;
		List<float> deaths = new List<float>();
		public void Emit(int count) {
			for (int i = 0; i < count; i++) deaths.Add(Time.time + startLifetime);
		}
		public int particleCount { get { return deaths.Count(t => t > Time.time); } }
		internal override Component Copy() {
			var copy = (ParticleSystem)base.Copy();
			copy.deaths = new List<float>();
			return copy;
		}
	}
}
