/*
 * Stand-in for the Unity engine, which can't run here: objects, components and the transform
 * hierarchy, with only the members that the game's scripts, the other stand-ins and the example
 * call. Nothing is rendered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		public static Object Instantiate (Object original) {
			Transform source = Owner (original).transform;
			return Instantiate (original, source.position, source.rotation);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Copy (Owner (original), null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake (copy);
			if (original is GameObject)
				return copy;
			return copy.components.Find (c => c.GetType () == original.GetType ());
		}

		static GameObject Owner (Object obj) {
			return obj as GameObject ?? ((Component)obj).gameObject;
		}

		// Inspector values (public fields, and every field of the engine's own components) are
		// copied; the scripts' private fields start afresh, as in a new instance.
		static GameObject Copy (GameObject original, Transform parent) {
			GameObject copy = new GameObject (original.name);
			copy.activeSelf = original.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components) {
				if (c is Transform)
					continue;
				Component n = (Component)Activator.CreateInstance (c.GetType ());
				for (Type type = c.GetType (); type != null; type = type.BaseType) {
					foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						// Private fields marked SerializeField are not copied here, though Unity's
						// Instantiate copies them as inspector values.
						if (f.IsPublic || type.Namespace == "UnityEngine")
							f.SetValue (n, f.GetValue (c));
					}
				}
				n.gameObject = copy;
				copy.components.Add (n);
			}
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copy.transform);
			return copy;
		}

		public static void Destroy (Object obj) {
			Destroy (obj, 0f);
		}

		public static void Destroy (Object obj, float t) {
			Engine.doomed.Add (new KeyValuePair<Object, double> (obj, Engine.now + t));
		}

		public static void DestroyImmediate (Object obj) {
			obj.destroyed = true;
			Component component = obj as Component;
			if (component != null) {
				component.gameObject.components.Remove (component);
				return;
			}
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
			Engine.objects.Remove (go);
			foreach (Transform child in go.transform.children.ToArray ())
				DestroyImmediate (child.gameObject);
		}

		/// <summary>
		/// Only a GameObject is accepted: a component gives an InvalidCastException here, whereas
		/// Unity keeps that component's object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object {

		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf = true, kept, prefab;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer> (); }
		}

		/// <summary>
		/// No OnEnable or OnDisable is sent, unlike Unity's SetActive.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
			if (value)
				Engine.Wake (this);
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T)
					return (T)(object)c;
			}
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// A message with no receiving method is passed over silently here; Unity's SendMessage
		/// logs an error by default.
		/// </summary>
		public void SendMessage (string methodName) {
			foreach (Component c in components.ToArray ())
				Engine.Send (c, methodName);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return gameObject.renderer; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			// Only the parent's position is added: parent rotation and scale are ignored, whereas
			// Unity applies both.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = value; }
		}

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public Transform FindChild (string name) {
			return children.Find (c => c.gameObject.name == name);
		}

		public void Translate (Vector3 translation) {
			position += translation;
		}
	}

	public class MonoBehaviour : Component {

		internal bool awake, started;

		public static void print (object message) {
			Console.WriteLine (message);
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine (methodName, null);
		}

		// Picks the overload whose parameter takes the value, and runs it up to its first yield.
		public void StartCoroutine (string methodName, object value) {
			foreach (MethodInfo m in GetType ().GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				ParameterInfo[] p = m.GetParameters ();
				if (m.Name == methodName && (value == null ? p.Length == 0 : p.Length == 1 && p[0].ParameterType.IsInstanceOfType (value))) {
					Engine.Resume (this, (IEnumerator)m.Invoke (this, value == null ? null : new object[] { value }));
					return;
				}
			}
		}
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute {
	}
}
