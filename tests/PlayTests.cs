/*
 * Drives the whole game through the Player helpers: each test starts it with given prefs lines and
 * feeds it commands such as click, point, keys and wait. It then checks scene names, object text,
 * materials, printed sound and achievement lines and the saved prefs file. Start with no argument
 * writes an empty prefs file, so the game begins fresh; Start(null) keeps the file from the
 * previous start, which is how saved choices are tested.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game played from the start command's scenes, one feature a test.</summary>
public class PlayTests : Player {

	[Fact]
	public void StartLoadsTheMenuStartsTheMusicAndFadesIn () {
		Start ();
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.NotNull (Find ("Music Director(Clone)"));
		Assert.Contains ("sound Melodia mix, pan 0, volume 1", Printed);
		Assert.Contains ("sound Raindrops mix, pan 0, volume 0", Printed);
		Near (0, Find ("Title Screen").transform.position.y);
		// One second is enough for the fade-in to finish and leave the fader fully transparent.
		Do ("wait 1");
		Assert.Equal (0f, Find ("Fader").renderer.sharedMaterial.color.a);
	}

	[Fact]
	public void EachSlotShowsItsGemsAsATruncatedPercentage () {
		// Against the 514 gems that the map test treats as perfect, 257 and 513 give 50 and 99.8,
		// so the expected 99 shows the fraction is cut, not rounded; slot 1, with nothing saved,
		// shows 0%.
		Start ("2-NumberOfGemsPLUS=257\n3-NumberOfGemsPLUS=513\n");
		Assert.Equal ("0%", Text ("Percentage 1"));
		Assert.Equal ("50%", Text ("Percentage 2"));
		Assert.Equal ("99%", Text ("Percentage 3"));
	}

	[Fact]
	public void ChoosingASlotSlidesTheTitleAwayToItsMap () {
		Start ();
		// Four seconds lets the title slide finish before its position is read.
		Do ("click Blue Hex 1", "wait 4");
		Assert.Equal (1, Find ("Game Manager(Clone)").GetComponent<GameManagerScript> ().currentSaveSlot);
		Near (-13, Find ("Title Screen").transform.position.y);
		Assert.Matches ("sound Melodia noteB[1-4], pan 0.5, volume 1", Printed);
		// Range(2, 5) yields 2 through 6, so this reads the gem gates of worlds two to six, the
		// same gates the rule tests unlock at.
		Assert.Equal (new[] { "18", "44", "110", "200", "328" }, Enumerable.Range (2, 5).Select (w => Text ("Level Gate" + w)));
		// With no gems only the first world's six hexes are open, so hex 6 is clickable and hex 7
		// is not.
		Assert.True (Clickable ("Menu Level Hex 6"));
		Assert.False (Clickable ("Menu Level Hex 7"));
		Assert.Equal ("X 0", Text ("Gems Number"));
	}

	[Fact]
	public void TheMapShowsSavedResultsThePerfectGemAndAchievements () {
		// Level 1 saved at 3 gems, its full award, shows as perfect, and level 2 at 2 only as
		// complete; 514 gems pass the last gate, so hex 36 is open.
		Start ("2-NumberOfGemsPLUS=514\n2-LevelPLUS1=3\n2-LevelPLUS2=2\n2-Animation2PLUS=1\n2-Animation3PLUS=1\n2-Animation4PLUS=1\n2-Animation5PLUS=1\n2-Animation6PLUS=1\n");
		Do ("click Blue Hex 2", "wait 1");
		Assert.Equal ("perfectHex", Material ("Menu Level Hex 1"));
		Assert.Equal ("completeHex", Material ("Menu Level Hex 2"));
		Assert.Equal ("defaultHex", Material ("Menu Level Hex 3"));
		Assert.Equal ("bigHexPerfect", Material ("Big Gem Icon"));
		Assert.True (Clickable ("Menu Level Hex 36"));
		Assert.Equal ("X 514", Text ("Gems Number"));
		Assert.Contains ("achievement ACH_PERFECT", Printed);
		Assert.Contains ("achievement ACH_WORLD6", Printed);
	}

	[Fact]
	public void ShiftAndASlotNumberResetThatSlot () {
		Start ("1-NumberOfGemsPLUS=257\n1-LevelPLUS1=3\n1-Animation2PLUS=1\n2-NumberOfGemsPLUS=257\n");
		// Alpha1 alone leaves the slot as it was; only with LeftShift held does it clear slot 1.
		Do ("keys Alpha1");
		Assert.Equal ("50%", Text ("Percentage 1"));
		Do ("keys LeftShift Alpha1");
		Assert.Equal ("0%", Text ("Percentage 1"));
		Assert.Equal ("50%", Text ("Percentage 2"));
		// Trimmed, the file holds only slot 2's line, so every slot-1 key was removed from the
		// file.
		Assert.Equal ("2-NumberOfGemsPLUS=257", Saved.Trim ());
	}

	[Fact]
	public void TheToTitleButtonSlidesTheTitleBack () {
		Start ();
		Do ("click Blue Hex 1", "wait 4", "click To Title Button", "wait 3");
		// Compared as text, so the slide must end exactly at its start, which holds because the
		// tween writes its exact target on its last step.
		Assert.Equal ("(0, 0, -0.05)", Find ("Title Screen").transform.position.ToString ());
	}

	[Fact]
	public void AnOpenLevelHexShakesAndCrossfadesIntoItsScene () {
		Start ("1-NumberOfGemsPLUS=44\n1-Animation2PLUS=1\n1-Animation3PLUS=1\n");
		// Hovering an open hex for 0.1 seconds highlights it and starts a rotation shake, so its x
		// angle is off zero.
		Do ("click Blue Hex 1", "wait 1", "point Menu Level Hex 13", "wait 0.1");
		Assert.Equal ("defaultHexHighlighted", Material ("Menu Level Hex 13"));
		Assert.NotEqual (0f, Find ("Menu Level Hex 13").transform.eulerAngles.x);
		// With 44 gems, world four, which starts at hex 19, is still locked, so the click leaves
		// the menu loaded.
		Do ("click Menu Level Hex 19", "wait 2");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Do ("click Menu Level Hex 13", "wait 4");
		// Hex 13 is the first level of world three, hence scene 3-1; by then the music has
		// crossfaded fully from Melodia to Aeolian.
		Assert.Equal ("3-1", Application.loadedLevelName);
		Assert.Equal (0f, Mix ("Melodia"));
		Assert.Equal (1f, Mix ("Aeolian"));
	}

	[Fact]
	public void TheMusicToggleMutesAndTheChoiceHoldsAtTheNextStart () {
		Start ();
		Do ("click Music Toggle");
		Assert.Equal (0f, AudioListener.volume);
		Assert.Equal ("off (Instance)", Material ("Music Toggle"));
		Assert.Equal (4502, Find ("Music Toggle").renderer.sharedMaterial.renderQueue);
		// Start(null) keeps the prefs file from the first start, so the muted choice must have
		// been saved there, and Melodia starts at volume 0.
		Start (null);
		Assert.Contains ("sound Melodia mix, pan 0, volume 0", Printed);
		Assert.StartsWith ("off", Material ("Music Toggle"));
		Do ("click Music Toggle");
		Assert.Equal (1f, AudioListener.volume);
		Assert.StartsWith ("on", Material ("Music Toggle"));
	}

	[Fact]
	public void TheQuitTextEndsTheProgram () {
		Start ();
		Do ("click Quit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void APuzzleFadesInAndShowsItsCountsAndPlacedUI () {
		Start ();
		Open (1);
		Assert.Equal (0f, Find ("Fader").renderer.sharedMaterial.color.a);
		// Level 1 has three tiles to mark, Hex 1 to 3 as Solve clicks them, so the score starts at
		// 3 and counts down.
		Assert.Equal ("3", Text ("Score Text"));
		Assert.Equal ("0", Text ("Mistakes Text"));
		Assert.Equal ("Level 01", Text ("Level Name"));
		Assert.Equal ("(9.79, 5.02, -0.01)", Find ("Score Text").transform.position.ToString ());
		Assert.Equal ("(8.71, -5.14, 0)", Find ("Level Name").transform.position.ToString ());
		Assert.Equal ("(-9.86, -5.67, 0)", Find ("Logo").transform.position.ToString ());
	}

	[Fact]
	public void MarkingAndDestroyingHexesCountsRemovesOrShakes () {
		Start ();
		Open (1);
		// A left click marks a tile: correct on Hex 1, which lowers the score and removes it,
		// wrong on the empty Hex 4, which adds a mistake and shakes it off its resting x.
		Do ("click Hex 1", "wait 1");
		Assert.Equal ("2", Text ("Score Text"));
		Assert.Null (Find ("Hex 1"));
		Assert.Matches ("noteA[1-4], pan -0.53,", Printed);
		Do ("click Hex 4", "wait 0.1");
		Assert.Equal ("1", Text ("Mistakes Text"));
		Assert.NotEqual (0.75f, Find ("Hex 4").transform.position.x);
		// A right click destroys a tile: on empty Hex 5 at once with particles, on filled Hex 2 as
		// a mistake that leaves the score alone.
		Do ("click Hex 5 right");
		Assert.Null (Find ("Hex 5"));
		Assert.NotNull (Find ("Hex Destroy Particles(Clone)"));
		Do ("click Hex 2 right", "wait 1");
		Assert.Equal ("2", Text ("Mistakes Text"));
		Assert.Equal ("2", Text ("Score Text"));
		Assert.Matches ("noteB[1-4], pan 0.32,", Printed);
		Assert.Contains ("wrongGuess, pan 0.11,", Printed);
		Assert.Contains ("wrongGuess, pan -0.32,", Printed);
	}

	[Fact]
	public void TheFlowerGuideAndTheColumnLineToggle () {
		Start ();
		Open (1);
		// Left click on the flower grows the guide; right click shrinks it to 0 and dims the hex
		// number to 64/255 red.
		Do ("click Blue Hex Flower", "wait 0.5");
		Near (4.22f, Find ("Guide").transform.localScale.x);
		Do ("click Blue Hex Flower right", "wait 0.5");
		Near (0, Find ("Guide").transform.localScale.x);
		Near (64 / 255f, Find ("Hex Number").GetComponent<TextMesh> ().color.r);
		Do ("click Column Number");
		Assert.True (Find ("Line").renderer.enabled);
		Do ("click Column Number right");
		Assert.False (Find ("Line").renderer.enabled);
		Near (217 / 255f, Find ("Column Number").GetComponent<TextMesh> ().color.r);
	}

	[Fact]
	public void TheLastTileBringsThePanelItsGemsAndTheSave () {
		Start ();
		Open (1);
		// A clear with no mistakes earns level 1's three gems, saved to slot 1 at once, while the
		// Gems Number text reaches X 3 only after the wait.
		Solve (0);
		Assert.Equal (1, Printings ("puzzleComplete"));
		Assert.Equal ("1-1", Text ("Level Number"));
		Assert.Equal ("0", Text ("Mistake No."));
		Assert.True (Find ("Gem 3").renderer.enabled);
		Assert.Contains ("1-LevelPLUS1=3", Saved);
		Assert.Contains ("1-NumberOfGemsPLUS=3", Saved);
		Do ("wait 3");
		Assert.Equal ("X 3", Text ("Gems Number"));
		Near (0, Find ("Gem 1").transform.localScale.x);
	}

	[Fact]
	public void RetryNextAndMenuButtonsLoadTheirScenes () {
		Start ();
		Open (1);
		// Level 1 is cleared perfectly twice, and the retry is no better, so it adds nothing;
		// level 2's three gems bring the total to 6.
		Solve (0);
		Do ("click Retry Button", "wait 2");
		Assert.Equal ("1-1", Application.loadedLevelName);
		Solve (0);
		Do ("click Next Button", "wait 2");
		Assert.Equal ("1-2", Application.loadedLevelName);
		Solve (0);
		Do ("click Menu Button", "wait 2");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Near (-13, Find ("Title Screen").transform.position.y);
		Assert.Equal ("perfectHex", Material ("Menu Level Hex 2"));
		Assert.Equal ("X 6", Text ("Gems Number"));
	}

	[Fact]
	public void TheMenuQuitButtonGoesBackToTheMap () {
		Start ();
		Open (1);
		// Quitting from inside a puzzle returns to the map, not the title, with level 1 still
		// open.
		Do ("click Menu Quit Button", "wait 1.5");
		Assert.Equal ("Menu", Application.loadedLevelName);
		Near (-13, Find ("Title Screen").transform.position.y);
		Assert.True (Clickable ("Menu Level Hex 1"));
	}

	[Fact]
	public void SoundsWaitForABeatWindowOnePerQueueAndLandOnTheBeat () {
		Start ();
		MusicDirector director = Find ("Music Director(Clone)").GetComponent<MusicDirector> ();
		director.PlayNoteA (0.25f);
		director.PlayNoteA (-0.5f);
		director.PlayPuzzleComplete ();
		director.PlayPuzzleComplete ();
		while (Find ("Audio Track(Clone)") == null)
			Engine.Step ();
		Assert.Equal (2, Tracks ());
		// A third track appears within the next 0.3 seconds, after the first two.
		Do ("wait 0.3");
		Assert.Equal (3, Tracks ());
		while (Printings ("noteA") == 0)
			Engine.Step ();
		// When the first note prints, Melodia has played for less than one 60 fps frame, so the
		// note lands with the track's beat.
		Assert.True (Find ("Melodia").GetComponent<AudioSource> ().time < 1 / 60f);
		Assert.Matches ("sound Melodia noteA[1-4], pan 0.25, volume 1", Printed);
		Do ("wait 2.5");
		Assert.Matches ("sound Melodia noteA[1-4], pan -0.5, volume 1", Printed);
		// Only one completion sound prints for the two requests, and after 2.5 seconds every track
		// object is gone.
		Assert.Equal (1, Printings ("puzzleComplete"));
		Assert.Equal (0, Tracks ());
	}

	static int Tracks () {
		return Engine.Active ().Count (o => o.name == "Audio Track(Clone)");
	}

	[Fact]
	public void TheMenuLogoToggleAndCornerLinesSitAtTheirViewportPoints () {
		Start ();
		// Expected at the default 1920 by 1080 screen, since these objects are placed at viewport
		// points.
		Assert.Equal ("(7.62, -17.24, -2.1)", Find ("ALNOTEC Logo").transform.position.ToString ());
		Assert.Equal ("(-7.62, -17.24, -2.1)", Find ("Music Toggle").transform.position.ToString ());
		Assert.Equal ("(-9.32, 3.46, 0)", Find ("Corner Lines").transform.position.ToString ());
	}
}
