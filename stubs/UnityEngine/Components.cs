// Stands in for the Unity engine: sound, animation, rendering state and cameras, with no output.
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		// Not Unity API: the clips played, for the host to read.
		public List<AudioClip> played = new List<AudioClip>();

		public void Play() { PlayOneShot(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { played.Add(clip); isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public struct AnimatorStateInfo {
		internal string name;
		public bool IsName(string name) { return this.name == name; }
	}

	public class Animator : Behaviour {
		internal string state;
		// Not Unity API: the triggers set, for the host to read.
		public List<string> triggers = new List<string>();

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { name = state }; }
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class Texture : Object { }

	public class Material : Object {
		public string[] shaderKeywords = new string[0];
		public Color color = new Color(1, 1, 1);
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, float> floats = new Dictionary<string, float>();

		internal Material() { }

		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { return textures.TryGetValue(name, out Texture t) ? t : null; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float f) ? f : 0; }

		internal override Object Clone() {
			Material m = (Material)base.Clone();
			m.textures = new Dictionary<string, Texture>(textures);
			m.floats = new Dictionary<string, float>(floats);
			return m;
		}
	}

	public class Renderer : Behaviour {
		Material ownMaterial;
		public Material material {
			get { return ownMaterial ?? (ownMaterial = new Material()); }
			set { ownMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer {
		Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public Vector3 GetPosition(int index) { return positions[index]; }
	}

	public class ParticleSystem : Component {
		public bool enableEmission;
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;

		public static Camera main {
			get {
				foreach (GameObject g in Host.objects) {
					Camera c = g.GetComponent<Camera>();
					if (g.tag == "MainCamera" && g.activeInHierarchy && !(c is null) && c.enabled) return c;
				}
				return null;
			}
		}

		// The screen is 1280 by 720 pixels.
		public Ray ScreenPointToRay(Vector3 position) {
			float t = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			Vector3 d = new Vector3((position.x / 640 - 1) * t * 16 / 9, (position.y / 360 - 1) * t, 1);
			return new Ray(transform.position, transform.TransformDirection(d));
		}
	}
}
