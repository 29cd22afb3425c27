/*
 * Score display for a puzzle level. Start fades the scene in and shows the blue tiles still to
 * find, counting the ones revealed at the start as already found. Hexes report mistakes, correct
 * finds and removals. When removals reach totalNumberOfTiles, it plays a completion sound and, 0.3
 * seconds later, opens the level complete panel with the mistake count.
 */
using UnityEngine;
using System.Collections;


public class HexScoring : MonoBehaviour {

	public int numberOfBlueHexesRevealedAtStart;
	public int numberOfBlueTiles;
	int numberOfMistakesMade = 0;
	public int numberOfCorrectTilesFound;

	TextMesh mistakesText;

	public int totalNumberOfTiles;
	public int tilesRemoved = 0;

	void Awake () {

	}

	void Start () {
		GameObject.Find ("Fader").GetComponent<FaderScript>().FadeIn();
		mistakesText = GameObject.Find ("Mistakes Text").GetComponent<TextMesh>();
		numberOfCorrectTilesFound = numberOfBlueHexesRevealedAtStart;
		// With 10 blue tiles and 3 revealed at the start, the text shows 7.
		GetComponent<TextMesh> ().text = "" + (numberOfBlueTiles - (numberOfCorrectTilesFound));
		// Formats the scene index with two digits, so scene 4 shows "Level 04".
		string levelNumberString = string.Format ("{0:00}", Application.loadedLevel);
		GameObject.Find ("Level Name").GetComponent<TextMesh>().text = "Level " + levelNumberString;
	}

	public void Mistake () {
		numberOfMistakesMade++;
		mistakesText.text = numberOfMistakesMade.ToString ();
	}

	public void CorrectTileFound () {
		numberOfCorrectTilesFound++;
		GetComponent<TextMesh> ().text = "" + (numberOfBlueTiles - numberOfCorrectTilesFound);
	}

	public void TileRemoved () {
		tilesRemoved ++;

		// The check uses equality, so removals past the total do not fire completion again.
		if (tilesRemoved == totalNumberOfTiles) {
			if (GameObject.Find ("Music Director(Clone)") != null) {
				GameObject.Find ("Music Director(Clone)").GetComponent<MusicDirector> ().PlayPuzzleComplete ();
			}
			StartCoroutine ("LoadNextLevel");
		}
	}

	IEnumerator LoadNextLevel () {
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("Level Complete Parent").GetComponent<LevelCompleteScript>().Activate(numberOfMistakesMade);
	}
}
