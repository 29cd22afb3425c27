/*
 * Stand-in for the Unity engine, which can't run here: the frame loop, messages by reflection,
 * coroutines, scene loading, input, time and player prefs. Engine is the host's side of it: the
 * program that plays the game registers the scenes, steps the frames and points the mouse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double at;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>> ();
		static List<Routine> routines = new List<Routine> ();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo> ();
		static GameObject pointer, hovered;
		internal static double now;
		internal static int width, height, pressed = -1;
		internal static HashSet<KeyCode> held = new HashSet<KeyCode> ();

		/// <summary>The input settings: each named button and the mouse button it stands for.</summary>
		public static Dictionary<string, int> buttons = new Dictionary<string, int> ();

		/// <summary>Starts afresh: no objects, scenes or time, and the prefs read from the file.</summary>
		public static void Reset (string prefsFile, int screenWidth, int screenHeight) {
			objects.Clear ();
			doomed.Clear ();
			routines.Clear ();
			scenes.Clear ();
			pointer = hovered = null;
			now = 0;
			width = screenWidth;
			height = screenHeight;
			Application.quit = false;
			Application.next = null;
			AudioListener.volume = 1;
			PlayerPrefs.Read (prefsFile);
		}

		/// <summary>Registers the next scene in build order.</summary>
		public static void AddScene (string name, Action build) {
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		/// <summary>Takes an object out of the scene: it is not found and gets no messages.</summary>
		public static GameObject Prefab (GameObject go) {
			go.prefab = true;
			return go;
		}

		public static void LoadFirst () {
			Load (0);
			Step ();
		}

		public static void Run (float seconds) {
			for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0 && !Application.quit; i--)
				Step ();
		}

		public static void Point (GameObject go) {
			pointer = go;
			Step ();
		}

		public static void Press (int button) {
			pressed = button;
			Step ();
		}

		public static void Hold (params KeyCode[] keys) {
			held.UnionWith (keys);
			Step ();
		}

		/// <summary>The objects active in the scene, kept ones included.</summary>
		public static List<GameObject> Active () {
			return objects.FindAll (o => o.activeInHierarchy);
		}

		public static bool quit {
			get { return Application.quit; }
		}

		public static void Step () {
			now += Time.deltaTime;
			List<Component> live = new List<Component> ();
			foreach (GameObject o in objects) {
				if (o.activeInHierarchy)
					live.AddRange (o.components);
			}
			foreach (Component c in live) {
				if (c is AudioSource)
					((AudioSource)c).Advance (Time.deltaTime);
			}
			foreach (Component c in live) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Send (b, "Start");
				}
			}
			Mouse ();
			foreach (Component c in live) {
				if (c is MonoBehaviour && c.gameObject.activeInHierarchy)
					Send (c, "Update");
			}
			foreach (Routine r in routines.ToArray ()) {
				if (now >= r.at - 1e-6) {
					routines.Remove (r);
					Resume (r.owner, r.steps);
				}
			}
			foreach (KeyValuePair<Object, double> d in doomed.ToArray ()) {
				if (now >= d.Value - 1e-6) {
					doomed.Remove (d);
					if (!d.Key.destroyed)
						Object.DestroyImmediate (d.Key);
				}
			}
			if (Application.next != null)
				Load (Application.next);
			pressed = -1;
			held.Clear ();
		}

		// The pointed object gets the mouse messages only while it is active and has an enabled
		// MeshCollider.
		static void Mouse () {
			// No ray is cast here. The pointed object gets the messages even when another collider
			// lies in front of it, and OnMouseDown and OnMouseUp are never sent; Unity sends the
			// messages, those two included, to the collider under the cursor.
			MeshCollider collider = pointer == null ? null : pointer.GetComponent<MeshCollider> ();
			GameObject target = collider != null && collider.enabled && pointer.activeInHierarchy ? pointer : null;
			if (target != hovered) {
				if (hovered != null)
					hovered.SendMessage ("OnMouseExit");
				hovered = target;
				if (target != null)
					target.SendMessage ("OnMouseEnter");
			}
			if (target != null)
				target.SendMessage ("OnMouseOver");
		}

		static void Load (object level) {
			Application.next = null;
			int index = level is int ? (int)level : scenes.FindIndex (s => s.Key == (string)level);
			foreach (GameObject o in objects.ToArray ()) {
				if (o.transform.parent == null && !o.kept && !o.prefab && !o.destroyed)
					Object.DestroyImmediate (o);
			}
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Console.WriteLine ("scene " + scenes[index].Key + " loaded");
			int first = objects.Count;
			scenes[index].Value ();
			foreach (GameObject o in objects.GetRange (first, objects.Count - first)) {
				if (o.transform.parent == null)
					Wake (o);
			}
		}

		internal static void Wake (GameObject go) {
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awake) {
					b.awake = true;
					Send (b, "Awake");
				}
			}
			foreach (Transform child in go.transform.children.ToArray ())
				Wake (child.gameObject);
		}

		internal static void Send (Component c, string message) {
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string> (c.GetType (), message);
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				methods[key] = m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m != null && !c.destroyed && !c.gameObject.destroyed)
				m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		// A coroutine ends with its object; WaitForSeconds resumes it after that much game time.
		internal static void Resume (MonoBehaviour owner, IEnumerator steps) {
			if (owner.gameObject.destroyed || !steps.MoveNext ())
				return;
			WaitForSeconds wait = steps.Current as WaitForSeconds;
			// A coroutine started in Start or Update that yields null is queued for the current
			// time and resumed later in the same frame, since routines run after Update; Unity
			// resumes it in the next frame.
			routines.Add (new Routine { owner = owner, steps = steps, at = now + (wait == null ? 0 : wait.seconds) });
		}
	}

	public static class Application {

		public static int loadedLevel;
		public static string loadedLevelName;
		internal static bool quit;
		internal static object next;

		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadLevel (int index) {
			next = index;
		}

		public static void LoadLevel (string name) {
			next = name;
		}

		public static void Quit () {
			quit = true;
		}
	}

	/// <summary>Kept as key=value lines in the file that the host names.</summary>
	public static class PlayerPrefs {

		static Dictionary<string, int> values = new Dictionary<string, int> ();
		static string path;

		internal static void Read (string file) {
			path = file;
			values.Clear ();
			if (File.Exists (file)) {
				foreach (string line in File.ReadAllLines (file)) {
					int i = line.LastIndexOf ('=');
					values[line.Substring (0, i)] = int.Parse (line.Substring (i + 1));
				}
			}
		}

		public static int GetInt (string key) {
			return GetInt (key, 0);
		}

		public static int GetInt (string key, int defaultValue) {
			int value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static void DeleteKey (string key) {
			values.Remove (key);
		}

		/// <summary>
		/// The prefs reach the file only here, while Unity also writes them when the application
		/// quits.
		/// </summary>
		public static void Save () {
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add (pair.Key + "=" + pair.Value);
			File.WriteAllLines (path, lines);
		}
	}

	public static class Input {

		public static bool GetMouseButtonDown (int button) {
			return Engine.pressed == button;
		}

		public static bool GetButtonDown (string buttonName) {
			return GetMouseButtonDown (Engine.buttons[buttonName]);
		}

		public static bool GetKey (KeyCode key) {
			return Engine.held.Contains (key);
		}
	}

	public enum KeyCode {
		LeftShift,
		Alpha1,
		Alpha2,
		Alpha3
	}

	public static class Time {

		/// <summary>
		/// This is a fixed step of one sixtieth of a second, unlike Unity, where deltaTime follows
		/// the measured frame time.
		/// </summary>
		public static float deltaTime {
			get { return 1 / 60f; }
		}
	}
}
