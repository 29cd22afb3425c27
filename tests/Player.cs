using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays the game as the start command does, with a prefs file of its own.</summary>
public abstract class Player : IDisposable {

	readonly StringWriter output = new StringWriter ();
	readonly TextWriter console = Console.Out;
	readonly string prefs = Path.GetTempFileName ();

	protected Player () {
		Console.SetOut (output);
	}

	public void Dispose () {
		Console.SetOut (console);
		File.Delete (prefs);
	}

	/// <summary>Starts the game; saved, when given, replaces the prefs file's lines.</summary>
	protected void Start (string saved = "", int width = 1920, int height = 1080) {
		if (saved != null)
			File.WriteAllText (prefs, saved);
		output.GetStringBuilder ().Clear ();
		Program.Start (prefs, width, height);
	}

	protected void Do (params string[] commands) {
		foreach (string command in commands)
			Program.Command (command);
	}

	/// <summary>From the menu: slot 1, then the level, loaded.</summary>
	protected void Open (int level) {
		Do ("click Blue Hex 1", "wait 4", "click Menu Level Hex " + level, "wait 2");
	}

	/// <summary>Marks Hex 4, which is empty, that many times, then clears the level.</summary>
	protected void Solve (int mistakes) {
		for (int i = 0; i < mistakes; i++)
			Do ("click Hex 4");
		Do ("click Hex 1", "click Hex 2", "click Hex 3", "click Hex 4 right", "click Hex 5 right", "click Hex 6 right", "wait 2");
	}

	protected string Printed {
		get { return output.ToString (); }
	}

	protected int Printings (string pattern) {
		return Regex.Matches (Printed, pattern).Count;
	}

	protected string Saved {
		get { return File.ReadAllText (prefs); }
	}

	protected static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	protected static string Text (string name) {
		return Find (name).GetComponent<TextMesh> ().text;
	}

	protected static string Material (string name) {
		return Find (name).renderer.sharedMaterial.name;
	}

	protected static bool Clickable (string name) {
		return Find (name).GetComponent<MeshCollider> ().enabled;
	}

	/// <summary>The volume of a track's Main Mix.</summary>
	protected static float Mix (string track) {
		return Find (track).transform.FindChild ("Main Mix").GetComponent<AudioSource> ().volume;
	}

	protected static void Near (float expected, float actual) {
		Assert.Equal (expected, actual, 2);
	}
}
