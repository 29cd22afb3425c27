/*
 * End-of-level panel. Awake turns on the fader and the click blocker, and Start hides the blocker
 * again until HexScoring calls Activate with the mistake count. SetupMenu works out the gem
 * reward, shows the shadows and gems, saves any improvement and starts AnimateGems. AnimateGems
 * flies each earned gem to the big gem icon. Meanwhile Activate darkens the blocker and slides the
 * panels and buttons in.
 */
using UnityEngine;
using System.Collections;

public class LevelCompleteScript : MonoBehaviour {

	public GameObject fader;
	public GameObject clickBlocker;

	Transform leftPanel;

	GameObject bigGem;
	Vector3 bigGemLocation;

	public Material transparentGem;
	public Material notUnlockedShadow;
	
	int alreadyUnlockedGems;	

	/// <summary>
	/// This runs before any Start, so HexScoring.Start can find the fader with GameObject.Find,
	/// which returns only active objects.
	/// </summary>
	void Awake () {
		fader.SetActive (true);
		clickBlocker.SetActive (true);
	}


	void Start () {
		
		// Set level number
		transform.FindChild ("Top Panel").FindChild ("Level Number").GetComponent<TextMesh> ().text = Application.loadedLevelName;
		leftPanel = transform.FindChild ("Left Panel");
		bigGem = GameObject.Find ("Big Gem Icon");

		// The blocker stays hidden until Activate turns it back on.
		clickBlocker.SetActive (false);
	}

	public void Activate (int mistakes) {
		SetupMenu (mistakes);

		clickBlocker.SetActive(true);
		clickBlocker.GetComponent<MeshCollider>().enabled = true;

		// Fades the "Click Blocker" child to 10% black over 1 second.
		iTween.ColorTo(transform.FindChild("Click Blocker").gameObject, new Color(0f,0f,0f,0.1f) ,1f);

		iTween.MoveTo(transform.FindChild("Top Panel").gameObject, iTween.Hash("position", new Vector3(0, 2.72f, -1), "islocal", true,"easetype", "easeOutExpo","delay", 0f, "time", 1f));
		iTween.MoveTo(transform.FindChild("Left Panel").gameObject, iTween.Hash("position", new Vector3(-2.13f, -0.2f, -1), "islocal", true,"easetype", "easeOutExpo", "delay", 0f, "time", 1f));
		iTween.MoveTo(transform.FindChild("Right Panel").gameObject, iTween.Hash("position", new Vector3(2.13f, -0.2f, -1), "islocal", true,"easetype", "easeOutExpo","delay", 0f, "time", 1f));

		// The buttons slide in with delays of 0.4, 0.6 and 0.8 seconds, so they arrive one after
		// another.
		iTween.MoveTo(transform.FindChild("Retry Button").gameObject, iTween.Hash("position", new Vector3(-3.33f, -3.25f, -1), "islocal", true,"easetype", "easeOutExpo","delay", 0.4f, "time", 1f));
		iTween.MoveTo(transform.FindChild("Menu Button").gameObject, iTween.Hash("position", new Vector3(0, -3.25f, -1), "islocal", true,"easetype", "easeOutExpo","delay", 0.6f, "time", 1f));
		
		// The Next button is animated only if a child with that name exists.
		if(transform.FindChild("Next Button") != null){
			iTween.MoveTo(transform.FindChild("Next Button").gameObject, iTween.Hash("position", new Vector3(3.33f, -3.25f, -1), "islocal", true,"easetype", "easeOutExpo","delay", 0.8f, "time", 1f));
		}
	}

	void SetupMenu (int mistakes) {

		// num is this level's full gem reward, looked up by scene index; without a game manager it
		// stays 0.
		int num = 0;
		
		if (GameObject.Find ("Game Manager(Clone)") != null) {
			 num = GameObject.Find ("Game Manager(Clone)").GetComponent<GameManagerScript>().levelRewardGemAmounts[Application.loadedLevel];
		} else {
			print ("No Game Manager Present");
		}
		

		GameObject.Find ("Mistake No.").GetComponent<TextMesh>().text = mistakes.ToString ();

		int numberOfGemsUnlocked = 0;

		// Each mistake past the first takes another 10% off, truncated. With num = 7 and 3
		// mistakes, 7 × 0.8 = 5.6 gives 5. Ten or more mistakes leave 0.
		if (mistakes <= 1) {
			numberOfGemsUnlocked = num;
		} else if (mistakes <= 2) {
			numberOfGemsUnlocked = (int)(num * 0.9f);
		} else if (mistakes <= 3) {
			numberOfGemsUnlocked = (int)(num * 0.8f);
		} else if (mistakes <= 4) {
			numberOfGemsUnlocked = (int)(num * 0.7f);
		} else if (mistakes <= 5) {
			numberOfGemsUnlocked = (int)(num * 0.6f);
		} else if (mistakes <= 6) {
			numberOfGemsUnlocked = (int)(num * 0.5f);
		} else if (mistakes <= 7) {
			numberOfGemsUnlocked = (int)(num * 0.4f);
		} else if (mistakes <= 8) {
			numberOfGemsUnlocked = (int)(num * 0.3f);
		} else if (mistakes <= 9) {
			numberOfGemsUnlocked = (int)(num * 0.2f);
		}

		// At least one gem is awarded, even when num is 0 or there were ten or more mistakes.
		if (numberOfGemsUnlocked == 0) {
			numberOfGemsUnlocked = 1;
		}
		
		// Shows one shadow per reward gem; shadows past the earned count get the not-unlocked
		// material at queue 4001. The panel needs children "Shadow 1" to "Shadow num".
		for (int i = 1; i < num + 1; i++) {
			leftPanel.FindChild("Shadow " + i.ToString()).renderer.enabled = true;
			if (i > numberOfGemsUnlocked) {
				leftPanel.FindChild("Shadow " + i.ToString()).renderer.material = notUnlockedShadow;
				leftPanel.FindChild("Shadow " + i.ToString()).renderer.material.renderQueue = 4001;
			}
		}	
		
		// Shows the earned gems; the panel needs children "Gem 1" to "Gem n" for the earned count.
		for (int k = 1; k < numberOfGemsUnlocked + 1; k++) {
			leftPanel.FindChild("Gem " + k.ToString()).renderer.enabled = true;
		}


		int saveSlot = 1;

		if (GameObject.Find ("Game Manager(Clone)") != null) {
			saveSlot = GameObject.Find ("Game Manager(Clone)").GetComponent<GameManagerScript>().currentSaveSlot;
		}

		// The best earlier award for this level in this slot, or 0 if none is saved.
		alreadyUnlockedGems = PlayerPrefs.GetInt (saveSlot.ToString () + "-LevelPLUS" + Application.loadedLevel.ToString (), 0);

		// Only an improvement is saved, and the slot total grows by the difference: a best of 3
		// and a new 5 adds 2.
		if (alreadyUnlockedGems < numberOfGemsUnlocked) {
			PlayerPrefs.SetInt (saveSlot.ToString () + "-LevelPLUS" + Application.loadedLevel.ToString (), numberOfGemsUnlocked);
			PlayerPrefs.SetInt (saveSlot.ToString () + "-NumberOfGemsPLUS", PlayerPrefs.GetInt (saveSlot.ToString () + "-NumberOfGemsPLUS") + (numberOfGemsUnlocked - alreadyUnlockedGems));
			PlayerPrefs.Save ();
		}

		// Gems up to the earlier best switch to the transparent material at queue 4002.
		for (int j = 1; j < alreadyUnlockedGems + 1; j++) {
			leftPanel.FindChild("Gem " + j.ToString()).renderer.material = transparentGem;
			leftPanel.FindChild("Gem " + j.ToString()).renderer.material.renderQueue = 4002;
		}


		StartCoroutine ("AnimateGems", numberOfGemsUnlocked);

	}

	/// <summary>
	/// After 0.7 seconds, each earned gem moves to the big gem icon over 2.2 seconds and, after a
	/// 0.4 second delay, shrinks to nothing over 0.8 seconds.
	/// </summary>
	IEnumerator AnimateGems (int numberOfGemsUnlocked) { 
		yield return new WaitForSeconds(0.7f);

		bigGemLocation = GameObject.Find ("Big Gem Icon").transform.position;

		float animationSpacing = 0.2f;

		for (int i = 1; i < numberOfGemsUnlocked + 1; i++) {
			iTween.MoveTo (leftPanel.FindChild ("Gem " + i.ToString ()).gameObject, bigGemLocation, 2.2f);
			iTween.ScaleTo (leftPanel.FindChild ("Gem " + i.ToString ()).gameObject, iTween.Hash ("scale", Vector3.zero, "delay", 0.4f, "time", 0.8f));

			// The gap between gems shrinks by 5% each step, so the waits run 0.19, 0.1805 and so
			// on.
			animationSpacing -= animationSpacing * 0.05f;

			// SetupMenu set alreadyUnlockedGems before starting this, so only gems past the
			// earlier best add to the big counter, each 0.7 seconds after it launches.
			if (i > alreadyUnlockedGems) {
				bigGem.GetComponent<BigGemScript> ().AddGem (0.7f);
			}

			yield return new WaitForSeconds (animationSpacing);
		}

	}
}
