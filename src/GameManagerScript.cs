/*
 * Keeps the current save slot and the per-level gem rewards across scene loads. Its helpers write
 * or print PlayerPrefs keys of the form slot + "-NumberOfGemsPLUS" and slot + "-LevelPLUS" +
 * level.
 */
using UnityEngine;

public class GameManagerScript : MonoBehaviour {

	public int currentSaveSlot = 1;
	public int[] levelRewardGemAmounts;

	void Awake(){
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
	}
	

	void Update () {
	
	}

	void ClearSave(int slot) {
	}

	void PerfectSave() {
		PlayerPrefs.SetInt(currentSaveSlot.ToString () + "-NumberOfGemsPLUS", 514); 

		// Runs for levels 1 to 36 and indexes the rewards by level, so levelRewardGemAmounts needs
		// at least 37 entries.
		for (int b = 1; b < 36 + 1; b++) {
			PlayerPrefs.SetInt(currentSaveSlot.ToString () + "-LevelPLUS" + b.ToString (), levelRewardGemAmounts[b]);
		}
	}

	void PrintSaveInfo() {
		print (PlayerPrefs.GetInt(currentSaveSlot.ToString () + "-NumberOfGemsPLUS")); 
		
		for (int b = 1; b < 36 + 1; b++) {
			// The level's reward amount serves as the default when nothing is saved for it.
			print ("Level:" + b.ToString () + "   " + PlayerPrefs.GetInt(currentSaveSlot.ToString () + "-LevelPLUS" + b.ToString (), levelRewardGemAmounts[b]));
		}
	}
}
