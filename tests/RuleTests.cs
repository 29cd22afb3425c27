/*
 * Checks the numeric rules behind the features: gem awards by mistakes, keeping the best result,
 * world gates, one-time unlocks, repeated track requests and camera distance.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the features rest on.</summary>
public class RuleTests : Player {

	// Level 13 awards 11 gems.
	[Theory]
	[InlineData (0, 11)]
	[InlineData (1, 11)]
	[InlineData (2, 9)]
	[InlineData (9, 2)]
	[InlineData (10, 1)]
	public void GemsFallWithMistakes (int mistakes, int gems) {
		// 44 gems open level 13; the first mistake is free and each later one costs a gem, so 2
		// give 9 and 10 give 1.
		Start ("1-NumberOfGemsPLUS=44\n");
		Open (13);
		Solve (mistakes);
		Assert.Equal (gems, PlayerPrefs.GetInt ("1-LevelPLUS13"));
		Assert.Equal (44 + gems, PlayerPrefs.GetInt ("1-NumberOfGemsPLUS"));
	}

	[Fact]
	public void AWorseResultKeepsTheSaveAndABetterOneAddsTheDifference () {
		// Ten mistakes earn 1, below the saved 9, so the save stays; a perfect retry earns 11 and
		// adds 11 - 9 = 2, giving 55.
		Start ("1-NumberOfGemsPLUS=53\n1-LevelPLUS13=9\n");
		Open (13);
		Solve (10);
		Assert.Contains ("1-LevelPLUS13=9", Saved);
		Assert.Contains ("1-NumberOfGemsPLUS=53", Saved);
		Do ("click Retry Button", "wait 2");
		Solve (0);
		Do ("wait 3");
		Assert.Contains ("1-LevelPLUS13=11", Saved);
		Assert.Contains ("1-NumberOfGemsPLUS=55", Saved);
		Assert.Equal ("X 55", Text ("Gems Number"));
	}

	[Theory]
	[InlineData (18, 7)]
	[InlineData (44, 13)]
	[InlineData (110, 19)]
	[InlineData (200, 25)]
	[InlineData (328, 31)]
	public void AWorldOpensAtItsGateAndNotOneGemBelow (int gate, int firstLevel) {
		// One gem short keeps a world's first level locked; at the gate even its sixth, firstLevel
		// + 5, opens.
		Start ("1-NumberOfGemsPLUS=" + (gate - 1) + "\n");
		Do ("click Blue Hex 1", "wait 4");
		Assert.False (Clickable ("Menu Level Hex " + firstLevel));
		Start ("1-NumberOfGemsPLUS=" + gate + "\n");
		Do ("click Blue Hex 1", "wait 4");
		Assert.True (Clickable ("Menu Level Hex " + (firstLevel + 5)));
	}

	[Fact]
	public void AnUnlockAnimationPlaysOnce () {
		Start ("1-NumberOfGemsPLUS=18\n");
		Do ("click Blue Hex 1", "wait 4");
		Assert.Equal (6, Printings ("noteA"));
		Near (0, Find ("Menu Level Hex 12").transform.FindChild ("Locked Level Hex").localScale.x);
		// The prefs are kept, so the unlock has been saved and nothing replays.
		Start (null);
		Do ("click Blue Hex 1", "wait 4");
		Assert.Equal (0, Printings ("noteA"));
		Assert.True (Clickable ("Menu Level Hex 12"));
		Assert.False (Find ("Menu Level Hex 12").transform.FindChild ("Locked Level Hex").renderer.enabled);
	}

	[Fact]
	public void AskingForTheCurrentTrackLeavesItsFadeRunning () {
		Start ();
		MusicDirector director = Find ("Music Director(Clone)").GetComponent<MusicDirector> ();
		director.ChangeTrack (MusicDirector.Track.Aeolian);
		Do ("wait 1.5");
		// A repeat request at 1.5 seconds leaves the fade running, so 3.1 seconds in all bring
		// Aeolian's mix to 1.
		director.ChangeTrack (MusicDirector.Track.Aeolian);
		Do ("wait 1.6");
		Assert.Equal (1f, Mix ("Aeolian"));
	}

	[Theory]
	[InlineData (1920, 1200, -11.5f)]
	[InlineData (1024, 768, -15f)]
	[InlineData (1920, 1080, -10f)]
	[InlineData (1280, 1024, -10f)]
	public void TheCameraMovesBackOnlyAt16By10And4By3 (int width, int height, float z) {
		// 16:10 moves the camera back to -11.5 and 4:3 to -15; 16:9 and 5:4 keep -10.
		Start ("", width, height);
		Open (1);
		Assert.Equal (z, Find ("Main Camera").transform.position.z);
	}
}
