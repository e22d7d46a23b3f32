// Stand-in for Unity's audio, particles, animation, camera and legacy GUI components. There is no
// sound card or renderer here: these keep the state the scripts set and read (playing, volume,
// pitch, particle bursts, clip time, field of view, labels), and GUI.Label records its text. The
// sounds started and the particle bursts emitted are kept until the start's show takes them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioSource : Behaviour {
		internal static readonly List<(AudioSource, float)> started = new List<(AudioSource, float)>();
		float volumeValue = 1f;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public float volume {
			get { return volumeValue; }
			set { volumeValue = Mathf.Clamp01(value); }
		}

		public void Play() {
			isPlaying = true;
			started.Add((this, pitch));
		}

		public void Stop() { isPlaying = false; }

		/// <summary>The sources started since the last call, each with its pitch as it started.</summary>
		public static List<(AudioSource source, float pitch)> TakeStarted() {
			List<(AudioSource, float)> taken = new List<(AudioSource, float)>(started);
			started.Clear();
			return taken;
		}
	}

	public class AudioListener : Behaviour {
	}

	public class ParticleSystem : Component {
		internal static readonly List<(ParticleSystem, int)> bursts = new List<(ParticleSystem, int)>();
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void Clear() { }
		public void Emit(int count) { bursts.Add((this, count)); }

		/// <summary>The bursts emitted since the last call, each with its count.</summary>
		public static List<(ParticleSystem system, int count)> TakeBursts() {
			List<(ParticleSystem, int)> taken = new List<(ParticleSystem, int)>(bursts);
			bursts.Clear();
			return taken;
		}
	}

	public class ParticleEmitter : Component {
		public bool emit;

		public void ClearParticles() { }
	}

	public class AnimationState {
		public string name { get; internal set; }
		public float length { get; internal set; }
	}

	/// <summary>Named clips with lengths, added by a layout; Play runs one for its length.</summary>
	public class Animation : Behaviour, IEnumerable {
		readonly List<AnimationState> clips = new List<AnimationState>();
		float remaining;

		public void AddClip(string clipName, float length) {
			clips.Add(new AnimationState { name = clipName, length = length });
		}

		public int GetClipCount() { return clips.Count; }
		public bool isPlaying { get { return remaining > 0f; } }

		public bool Play(string clipName) {
			foreach (AnimationState clip in clips) {
				if (clip.name == clipName) {
					remaining = clip.length;
					return true;
				}
			}
			return false;
		}

		public IEnumerator GetEnumerator() { return clips.GetEnumerator(); }

		void Update() {
			remaining -= Time.deltaTime;
		}
	}

	public class Camera : Behaviour {
		public float fov = 60f;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in Engine.ActiveObjects()) {
					Camera camera = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && camera != null && camera.enabled) return camera;
				}
				return null;
			}
		}

		/// <summary>A perspective ray from the camera through the screen point.</summary>
		public Ray ScreenPointToRay(Vector3 position) {
			float tanHalf = Mathf.Tan(fov * 0.5f * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			float x = (2f * position.x / Screen.width - 1f) * tanHalf * aspect;
			float y = (2f * position.y / Screen.height - 1f) * tanHalf;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
		}
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public bool HitTest(Vector3 screenPosition) {
			return pixelInset.Contains(screenPosition);
		}
	}

	public class GUIText : Behaviour {
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public static class GUI {
		internal static readonly List<string> labels = new List<string>();
		internal static readonly List<string> lastLabels = new List<string>();

		/// <summary>The texts of the last OnGUI pass.</summary>
		public static IList<string> LastLabels { get { return lastLabels.AsReadOnly(); } }

		public static void Label(Rect position, string text) {
			labels.Add(text);
		}
	}
}
