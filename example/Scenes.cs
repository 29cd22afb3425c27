/*
 * The engine's part that Unity's editor holds: the input settings, the prefabs and the scenes in
 * build order, built in code as placeholders with the names, components and inspector values that
 * the scripts look up. The art is blank: named materials and colours, and silent clips.
 */
using System.Reflection;
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// The gems each level awards, index 0 unused: 514 in all, and each world's running total
	/// reaches the next world's gate (18, 44, 110, 200, 328).
	/// </summary>
	public static readonly int[] rewards = {
		0,
		3, 3, 3, 3, 3, 3,
		4, 4, 4, 4, 5, 5,
		11, 11, 11, 11, 11, 11,
		15, 15, 15, 15, 15, 15,
		21, 21, 21, 21, 22, 22,
		31, 31, 31, 31, 31, 31
	};

	/// <summary>
	/// These prefabs are made once in Register and shared by every scene builder; as prefabs, they
	/// are neither found nor destroyed when a scene loads.
	/// </summary>
	static GameObject gameManager, musicDirector, steamManager, audioTrack;
	static ParticleSystem particles;

	public static void Register () {
		// Button indices follow Program's click command: 0 is left and 1 is right, so "Destroy
		// Empty Hex" is a right click.
		Engine.buttons["Select Blue Hex"] = 0;
		Engine.buttons["Destroy Empty Hex"] = 1;

		audioTrack = Engine.Prefab (new GameObject ("Audio Track"));
		audioTrack.AddComponent<AudioSource> ();
		audioTrack.AddComponent<AudioTrack> ();
		gameManager = Engine.Prefab (new GameObject ("Game Manager"));
		gameManager.AddComponent<GameManagerScript> ().levelRewardGemAmounts = rewards;
		steamManager = Engine.Prefab (new GameObject ("Steam Manager"));
		steamManager.AddComponent<Steamworks> ();
		particles = Engine.Prefab (new GameObject ("Hex Destroy Particles")).AddComponent<ParticleSystem> ();

		musicDirector = Engine.Prefab (new GameObject ("Music Director"));
		musicDirector.AddComponent<MusicDirector> ();
		// The three track objects are children of the Music Director prefab, so they stay inactive
		// and can't be found until a copy of that prefab is made.
		foreach (string track in new[] { "Melodia", "Aeolian", "Raindrops" }) {
			GameObject manager = Make (track, musicDirector, 0, 0, 0);
			MusicManagerScript music = manager.AddComponent<MusicManagerScript> ();
			music.BPM = 120;
			music.audioTrackPrefab = audioTrack;
			// Every public AudioClip field of MusicManagerScript gets a one-second silent clip
			// named after the track and the field, so none is left null, whatever fields the
			// script declares.
			foreach (FieldInfo f in typeof (MusicManagerScript).GetFields ()) {
				if (f.FieldType == typeof (AudioClip))
					f.SetValue (music, Clip (track + " " + f.Name, 1));
			}
			AudioSource master = manager.AddComponent<AudioSource> ();
			// Half a second is one beat at the 120 BPM set above: 60 / 120 = 0.5.
			master.clip = Clip (track + " beat", 0.5f);
			master.loop = true;
			master.volume = 0;
			AudioSource mix = Make ("Main Mix", manager, 0, 0, 0).AddComponent<AudioSource> ();
			// The mix lasts 16 seconds, which is 32 beats at 120 BPM. Only Melodia's mix starts
			// audible; the other two start at volume 0.
			mix.clip = Clip (track + " mix", 16);
			mix.loop = true;
			mix.volume = track == "Melodia" ? 1 : 0;
		}

		// Menu is registered first, so it gets build index 0, which LoadFirst loads, and level n
		// gets index n.
		Engine.AddScene ("Menu", Menu);
		for (int level = 1; level <= 36; level++) {
			// The loop variable is copied because a for loop's variable is shared by every lambda
			// made in it; without the copy, each scene would build Level(37).
			int index = level;
			Engine.AddScene (Name (level), () => Level (index));
		}
	}

	/// <summary>Level 8 is 2-2: the world, then the level in it.</summary>
	public static string Name (int level) {
		// The integer additions run before the string join, left to right. Level 36 gives 35 / 6 +
		// 1 = 6 and 35 % 6 + 1 = 6, so "6-6".
		return (level - 1) / 6 + 1 + "-" + ((level - 1) % 6 + 1);
	}

	static AudioClip Clip (string name, float seconds) {
		// Samples are seconds times 44100, so the clip's length gives back the seconds: 0.5 makes
		// 22050 samples.
		return AudioClip.Create (name, (int)(seconds * 44100), 2, 44100, false);
	}

	static GameObject Make (string name, GameObject parent, float x, float y, float z) {
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static Renderer Paint (GameObject go, string material) {
		Renderer renderer = go.AddComponent<Renderer> ();
		renderer.sharedMaterial = new Material (material);
		return renderer;
	}

	static TextMesh Text (GameObject go, string text) {
		TextMesh mesh = go.AddComponent<TextMesh> ();
		mesh.text = text;
		return mesh;
	}

	static GameObject Clickable (GameObject go, string material) {
		Paint (go, material);
		// The collider is what lets the engine send this object mouse messages.
		go.AddComponent<MeshCollider> ();
		return go;
	}

	// Adds a script with a blank material, named after the field, in each material field.
	static T Add<T> (GameObject go) where T : Component, new () {
		T script = go.AddComponent<T> ();
		foreach (FieldInfo f in typeof (T).GetFields ()) {
			if (f.FieldType == typeof (Material))
				f.SetValue (script, new Material (f.Name));
		}
		return script;
	}

	static void MainCamera () {
		Make ("Main Camera", null, 0, 0, -10).AddComponent<Camera> ();
	}

	static GameObject Fader () {
		// The fader is built inactive, so waking the scene skips it, and FaderScript gets Awake
		// only once something calls SetActive(true).
		GameObject fader = Make ("Fader", null, 0, 0, -5);
		Paint (fader, "Fader");
		fader.AddComponent<FaderScript> ();
		fader.SetActive (false);
		return fader;
	}

	static void Menu () {
		MainCamera ();
		MenuLogic logic = Add<MenuLogic> (new GameObject ("Menu Logic"));
		logic.includeSteam = true;
		logic.steamManager = steamManager;
		logic.fader = Fader ();
		logic.gameManagerPrefab = gameManager;
		logic.musicManager = musicDirector;

		GameObject title = Make ("Title Screen", null, 0, 0, -0.05f);
		for (int i = 1; i <= 3; i++) {
			Clickable (Make ("Blue Hex " + i, title, (i - 2) * 3, 0, 0), "Blue Hex").AddComponent<HexSaveSlot> ().slot = i;
			Text (Make ("Percentage " + i, title, (i - 2) * 3, -1.5f, 0), "");
		}
		GameObject quit = Clickable (Make ("Quit", title, 0, -3.5f, 0), "Quit Text");
		Text (quit, "Quit");
		quit.AddComponent<QuitText> ();

		for (int i = 1; i <= 36; i++) {
			// Levels fill a six-by-six grid. Column (i - 1) % 6 gives x from -5.5 to 5.5 in steps
			// of 2.2, and row (i - 1) / 6 gives y from 4 down to -4; level 8 sits at (-3.3, 2.4).
			GameObject hex = Clickable (Make ("Menu Level Hex " + i, null, ((i - 1) % 6 - 2.5f) * 2.2f, 4 - (i - 1) / 6 * 1.6f, 0), "defaultHex");
			Paint (Make ("Locked Level Hex", hex, 0, 0, -0.1f), "Locked Level Hex");
			Text (Make ("Hex Number", hex, 0, 0, -0.2f), Name (i));
			// Each block of 12 levels shares one track value: levels 1 to 12 give 0, 13 to 24 give
			// 1, and 25 to 36 give 2.
			Add<MenuHexLevel> (hex).levelTrack = (MusicDirector.Track)((i - 1) / 12);
		}
		// Gate names have no space before the number, running from "Level Gate2" to "Level Gate6",
		// and each gate sits on its world's row of level hexes.
		for (int world = 2; world <= 6; world++)
			Text (Make ("Level Gate" + world, null, -7.5f, 4 - (world - 1) * 1.6f, 0), "");
		Text (Make ("Gems Number", null, 6.5f, -4.5f, 0), "");
		Paint (Make ("Big Gem Icon", null, 5.5f, -4.5f, 0), "Big Gem");
		Clickable (Make ("To Title Button", null, -6.5f, -4.5f, 0), "To Title Button").AddComponent<MenuToTitleButton> ();

		GameObject ui = new GameObject ("Menu UI");
		Paint (Make ("ALNOTEC Logo", ui, 0, 0, 0), "Logo");
		GameObject toggle = Clickable (Make ("Music Toggle", ui, 0, 0, 0), "on");
		Add<MusicToggle> (toggle);
		SetRenderQueue queue = toggle.AddComponent<SetRenderQueue> ();
		queue.renderQueue = 4502;
		queue.affectLocalOnly = true;
		ui.AddComponent<MenuUIAlignment> ();
		Paint (new GameObject ("Corner Lines"), "Corner Lines");
	}

	// Every level has Hex 1 to Hex 6 in a row; Hex 1 to Hex 3 hold the blue blocks.
	static void Level (int level) {
		MainCamera ();
		new GameObject ("Hex Grid");
		for (int i = 1; i <= 6; i++) {
			// The six hexes lie in a row 1.5 apart, from x = -3.75 to 3.75.
			GameObject hex = Clickable (Make ("Hex " + i, null, (i - 3.5f) * 1.5f, 0, 0), "Hex");
			HexBehaviour behaviour = Add<HexBehaviour> (hex);
			behaviour.containsShapeBlock = i <= 3;
			behaviour.blockDestroy = particles;
			hex.AddComponent<AutoParent> ();
		}
		GameObject score = new GameObject ("Score Text");
		Text (score, "");
		HexScoring scoring = score.AddComponent<HexScoring> ();
		// These counts match the row above: Hex 1 to Hex 3 of the six hold blocks.
		scoring.numberOfBlueTiles = 3;
		scoring.totalNumberOfTiles = 6;
		Text (new GameObject ("Mistakes Text"), "0");

		GameObject ui = new GameObject ("UI");
		foreach (string name in new[] { "Corner Lines", "Info Box 1", "Info Box 2", "Logo" })
			Paint (Make (name, ui, 0, 0, 0), name);
		Text (Make ("Level Name", ui, 0, 0, 0), "");
		ui.AddComponent<UIAlignment> ();

		GameObject flower = Make ("Blue Hex Flower", null, -5, 3, 0);
		flower.AddComponent<MeshCollider> ();
		Text (Make ("Hex Number", flower, 0, 0, -0.1f), "3");
		Make ("Guide", flower, 0, 0, 0.1f).transform.localScale = Vector3.zero;
		flower.AddComponent<BlueHexFlower> ();
		GameObject column = Make ("Column Number", null, 0, 3, 0);
		column.AddComponent<MeshCollider> ();
		Text (column, "2").color = new Color (70 / 255f, 70 / 255f, 70 / 255f, 1);
		Paint (Make ("Line", column, 0, -1.5f, 0), "Line").enabled = false;
		Add<ColumnNumber> (column);
		Clickable (Make ("Menu Quit Button", null, -7, -4.5f, 0), "Menu Quit Button").AddComponent<MenuQuitButton> ();
		GameObject fader = Fader ();

		GameObject complete = Make ("Level Complete Parent", null, 0, 0, -2);
		Text (Make ("Level Number", Make ("Top Panel", complete, 0, 12, -1), 0, 0, 0), "");
		GameObject left = Make ("Left Panel", complete, -20, -0.2f, -1), right = Make ("Right Panel", complete, 20, -0.2f, -1);
		// Each awarded gem gets a shadow and a gem, eight to a row, 0.5 apart. Level 36, with 31
		// gems, fills rows at y = 1, 0.5, 0 and -0.5, the last holding seven.
		for (int i = 1; i <= rewards[level]; i++) {
			float x = (i - 1) % 8 * 0.5f - 1.75f, y = 1 - (i - 1) / 8 * 0.5f;
			Paint (Make ("Shadow " + i, left, x, y, 0), "Gem Shadow").enabled = false;
			Paint (Make ("Gem " + i, left, x, y, -0.1f), "Gem").enabled = false;
		}
		Text (Make ("Mistake No.", right, 0, 1, 0), "");
		Paint (Make ("Big Gem Icon", right, 0, 0, 0), "Big Gem").gameObject.AddComponent<BigGemScript> ();
		Text (Make ("Gems Number", right, 0, -1, 0), "");
		// Level 36 gets only the first two button types, values 0 and 1, at x = -3.33 and 0. Every
		// other level also gets value 2 at x = 3.33.
		for (int b = 0; b < (level < 36 ? 3 : 2); b++) {
			LevelCompleteButtons.ButtonType type = (LevelCompleteButtons.ButtonType)b;
			Clickable (Make (type + " Button", complete, (b - 1) * 3.33f, -12, -1), type + " Button").AddComponent<LevelCompleteButtons> ().buttonType = type;
		}
		// The blocker starts inactive, so it takes no clicks until it is turned on.
		GameObject blocker = Clickable (Make ("Click Blocker", complete, 0, 0, 0.5f), "Click Blocker");
		blocker.SetActive (false);
		LevelCompleteScript script = Add<LevelCompleteScript> (complete);
		script.fader = fader;
		script.clickBlocker = blocker;
	}
}
