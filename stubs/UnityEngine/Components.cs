/*
 * Stand-in for the Unity engine, which can't run here: the components and values that the game's
 * scripts use. A renderer only holds its material, a camera only does the viewport maths, and an
 * audio source only keeps time and prints a line when it starts to sound.
 */
using System;

namespace UnityEngine {

	public class Renderer : Component {

		public bool enabled = true;
		public Material sharedMaterial;
		bool ownCopy;

		/// <summary>Reading it makes and keeps this renderer's own copy of the shared material.</summary>
		public Material material {
			get {
				if (!ownCopy) {
					sharedMaterial = new Material (sharedMaterial);
					ownCopy = true;
				}
				return sharedMaterial;
			}
			set {
				sharedMaterial = value;
				ownCopy = false;
			}
		}
	}

	public class Material : Object {

		public Color color = new Color (1, 1, 1, 1);
		public int renderQueue = 2000;

		public Material (string name) {
			this.name = name;
		}

		public Material (Material source) {
			name = source.name + " (Instance)";
			color = source.color;
			renderQueue = source.renderQueue;
		}

		public void SetColor (string propertyName, Color color) {
			this.color = color;
		}
	}

	public class TextMesh : Component {

		public string text;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class MeshCollider : Component {

		public bool enabled = true;
	}

	public class Font : Object {
	}

	public class ParticleSystem : Component {
	}

	/// <summary>Perspective, a 60 degree vertical field of view, looking along +z.</summary>
	public class Camera : Component {

		public float aspect {
			get { return (float)Engine.width / Engine.height; }
		}

		public Vector3 ViewportToWorldPoint (Vector3 position) {
			float halfHeight = position.z * (float)Math.Tan (Math.PI / 6);
			return transform.position + new Vector3 ((position.x - 0.5f) * 2 * halfHeight * aspect, (position.y - 0.5f) * 2 * halfHeight, position.z);
		}
	}

	public class AudioClip : Object {

		public int samples, frequency;

		public float length {
			get { return (float)samples / frequency; }
		}

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
		}
	}

	public class AudioSource : Component {

		public AudioClip clip;
		public float volume = 1, pan;
		public bool loop, isPlaying;
		double delay, seconds;

		public float time {
			get { return (float)seconds; }
			set { seconds = value; }
		}

		public int timeSamples {
			get { return (int)(seconds * clip.frequency); }
			set { seconds = (double)value / clip.frequency; }
		}

		public void Play () {
			PlayDelayed (0);
		}

		public void PlayDelayed (float delay) {
			isPlaying = true;
			seconds = 0;
			this.delay = delay;
			if (delay <= 0)
				Sound ();
		}

		internal void Advance (double step) {
			if (!isPlaying)
				return;
			if (delay > 0) {
				delay -= step;
				// A delay that ends within a sample of this frame starts the sound in it.
				if (delay > 1.0 / clip.frequency)
					return;
				step = -delay;
				delay = 0;
				Sound ();
			}
			seconds += step;
			if (seconds >= clip.length) {
				if (loop) {
					seconds %= clip.length;
				} else {
					isPlaying = false;
					seconds = 0;
				}
			}
		}

		// Stands in for the speakers.
		void Sound () {
			Console.WriteLine ("sound " + clip.name + ", pan " + pan.ToString ("0.##") + ", volume " + (volume * AudioListener.volume).ToString ("0.##"));
		}
	}

	public static class AudioListener {

		public static float volume = 1;
	}

	public struct Vector3 {

		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (0, 0, 0); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString () {
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Color {

		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString () {
			return string.Format ("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	/// <summary>Only carried around: it holds the Euler angles and does no rotation maths.</summary>
	public struct Quaternion {

		public Vector3 eulerAngles;
	}

	public static class Mathf {

		public static int Clamp (int value, int min, int max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Random {

		static System.Random random = new System.Random ();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
}
