/*
 * A small working replacement for the iTween tween library (not its code), with only the members
 * that the game's scripts call. Each tween is a component on the tweened object, so it ends with
 * its object: it waits its delay, goes from the value it then finds to the target over its time,
 * sets the target exactly at the end and then sends its oncomplete message to the object. A new
 * tween of the same kind on the same object replaces the running one.
 */
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType {
		easeOutQuad,
		easeOutExpo
	}

	static System.Random random = new System.Random ();

	string kind;
	Hashtable args;
	float elapsed;
	Action<float> apply;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		MoveTo (target, Hash ("position", position, "time", time));
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Launch (target, "move", args);
	}

	public static void ScaleTo (GameObject target, Vector3 scale, float time) {
		ScaleTo (target, Hash ("scale", scale, "time", time));
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Launch (target, "scale", args);
	}

	/// <summary>Tweens the colour of the renderer's material.</summary>
	public static void ColorTo (GameObject target, Color color, float time) {
		Launch (target, "color", Hash ("color", color, "time", time));
	}

	/// <summary>Random offsets up to the amount, shrinking, back to the start at the end.</summary>
	public static void ShakePosition (GameObject target, Vector3 amount, float time) {
		Launch (target, "shakeposition", Hash ("amount", amount, "time", time));
	}

	public static void ShakeRotation (GameObject target, Vector3 amount, float time) {
		Launch (target, "shakerotation", Hash ("amount", amount, "time", time));
	}

	/// <summary>Tweens the volume of the object's AudioSource.</summary>
	public static void AudioTo (GameObject target, Hashtable args) {
		Launch (target, "audio", args);
	}

	static void Launch (GameObject target, string kind, Hashtable args) {
		foreach (Component running in target.components.ToArray ()) {
			if (running is iTween && ((iTween)running).kind == kind)
				DestroyImmediate (running);
		}
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
	}

	float Number (string key, float value) {
		return args.Contains (key) ? Convert.ToSingle (args[key]) : value;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float delay = Number ("delay", 0), time = Number ("time", 1);
		if (elapsed < delay)
			return;
		if (apply == null)
			apply = Begin ();
		float t = time > 0 ? (elapsed - delay) / time : 1;
		if (t < 1) {
			apply (Ease (t));
			return;
		}
		apply (1);
		DestroyImmediate (this);
		if (args.Contains ("oncomplete"))
			gameObject.SendMessage ((string)args["oncomplete"]);
	}

	float Ease (float t) {
		if (kind.StartsWith ("shake"))
			return t;
		if (args["easetype"] is EaseType ? (EaseType)args["easetype"] == EaseType.easeOutQuad : (string)args["easetype"] == "easeOutQuad")
			return 1 - (1 - t) * (1 - t);
		return 1 - (float)Math.Pow (2, -10 * t);
	}

	static float Lerp (float from, float to, float t) {
		return t >= 1 ? to : from + (to - from) * t;
	}

	static Vector3 Lerp (Vector3 from, Vector3 to, float t) {
		return new Vector3 (Lerp (from.x, to.x, t), Lerp (from.y, to.y, t), Lerp (from.z, to.z, t));
	}

	// Reads the starting value once the delay is over and returns what sets the value at a
	// point of the tween, from 0 to 1.
	Action<float> Begin () {
		Transform tr = transform;
		if (kind == "move") {
			bool local = args.Contains ("islocal") && (bool)args["islocal"];
			Vector3 from = local ? tr.localPosition : tr.position, to = (Vector3)args["position"];
			if (local)
				return t => tr.localPosition = Lerp (from, to, t);
			return t => tr.position = Lerp (from, to, t);
		}
		if (kind == "scale") {
			Vector3 from = tr.localScale, to = (Vector3)args["scale"];
			return t => tr.localScale = Lerp (from, to, t);
		}
		if (kind == "color") {
			Material material = renderer.material;
			Color from = material.color, to = (Color)args["color"];
			return t => material.color = new Color (Lerp (from.r, to.r, t), Lerp (from.g, to.g, t), Lerp (from.b, to.b, t), Lerp (from.a, to.a, t));
		}
		if (kind == "audio") {
			AudioSource source = GetComponent<AudioSource> ();
			float from = source.volume, to = Number ("volume", 1);
			return t => source.volume = Lerp (from, to, t);
		}
		bool rotation = kind == "shakerotation";
		Vector3 start = rotation ? tr.eulerAngles : tr.localPosition, amount = (Vector3)args["amount"];
		return t => {
			float left = 1 - t;
			Vector3 offset = new Vector3 (Shake (amount.x * left), Shake (amount.y * left), Shake (amount.z * left));
			if (rotation)
				tr.eulerAngles = start + offset;
			else
				tr.localPosition = start + offset;
		};
	}

	static float Shake (float amount) {
		return amount * (float)(random.NextDouble () * 2 - 1);
	}
}
