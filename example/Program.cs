/*
 * The start: does the host's part for the game's scripts. It builds the scenes, loads the menu,
 * feeds the mouse and keys from typed commands, one a line, and prints what the screen and
 * speakers would show. Options: --screen WxH (default 1920x1080), --prefs FILE (default
 * PlayerPrefs.txt).
 */
using System;
using UnityEngine;

public static class Program {

	public static void Main (string[] args) {
		string prefs = "PlayerPrefs.txt";
		int width = 1920, height = 1080;
		// Arguments are read in pairs, so an option with no value after it is ignored, and an
		// unknown option is skipped along with its value. A screen size without an x leaves one
		// entry in size, and reading size[1] then throws IndexOutOfRangeException.
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--prefs")
				prefs = args[i + 1];
			if (args[i] == "--screen") {
				string[] size = args[i + 1].Split ('x');
				width = int.Parse (size[0]);
				height = int.Parse (size[1]);
			}
		}
		Start (prefs, width, height);
		string line;
		// Engine.quit is checked before each read, so once a frame calls Application.Quit no
		// further line is read. End of input and the quit command also end the loop.
		while (!Engine.quit && (line = Console.ReadLine ()) != null && Command (line)) {
		}
	}

	public static void Start (string prefs, int width, int height) {
		Engine.Reset (prefs, width, height);
		Scenes.Register ();
		Engine.LoadFirst ();
	}

	/// <summary>Carries out one typed command; false for quit.</summary>
	public static bool Command (string line) {
		string[] words = line.Trim ().Split (new[] { ' ' }, 2);
		string verb = words[0], name = words.Length > 1 ? words[1] : "";
		int button = 0;
		// Only a click peels a trailing button word off the name: "click Blue Hex 2 right" gives
		// name "Blue Hex 2" and button 1, the index that Scenes gives "Destroy Empty Hex".
		if (verb == "click" && (name.EndsWith (" left") || name.EndsWith (" right"))) {
			button = name.EndsWith (" right") ? 1 : 0;
			name = name.Substring (0, name.LastIndexOf (' '));
		}
		if (verb == "quit")
			return false;
		if (verb == "wait")
			Engine.Run (float.Parse (name));
		else if (verb == "keys")
			Engine.Hold (Array.ConvertAll (name.Split (' '), key => (KeyCode)Enum.Parse (typeof (KeyCode), key)));
		else if (verb == "show" && name == "")
			Console.WriteLine (string.Join (", ", Engine.Active ().ConvertAll (o => o.name)));
		else if (verb == "point" || verb == "click" || verb == "show") {
			GameObject go = GameObject.Find (name);
			if (go == null)
				Console.WriteLine ("no active object is named " + name);
			else if (verb == "show")
				Show (go);
			else {
				// Pointing and pressing each step one frame. The first lets the object get
				// OnMouseEnter and OnMouseOver, and the second is the only frame in which
				// GetMouseButtonDown(button) is true.
				Engine.Point (go);
				if (verb == "click")
					Engine.Press (button);
			}
		} else if (verb != "")
			Console.WriteLine ("commands: point NAME, click NAME [left|right], keys KEY..., wait SECONDS, show [NAME], quit");
		return true;
	}

	static void Show (GameObject go) {
		string state = go.name + ": position " + go.transform.position + ", scale " + go.transform.localScale;
		TextMesh text = go.GetComponent<TextMesh> ();
		if (text != null)
			state += ", text \"" + text.text + "\" " + text.color;
		// sharedMaterial is read instead of material, because the material getter would make and
		// keep the renderer's own copy and so change what the game sees afterwards.
		Renderer renderer = go.renderer;
		if (renderer != null)
			state += ", material " + renderer.sharedMaterial.name + " " + renderer.sharedMaterial.color + " queue " + renderer.sharedMaterial.renderQueue + ", renderer " + (renderer.enabled ? "on" : "off");
		MeshCollider collider = go.GetComponent<MeshCollider> ();
		if (collider != null)
			state += ", collider " + (collider.enabled ? "on" : "off");
		AudioSource audio = go.GetComponent<AudioSource> ();
		if (audio != null)
			state += ", volume " + audio.volume;
		Console.WriteLine (state);
	}
}
