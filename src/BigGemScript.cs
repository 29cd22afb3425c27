/*
 * Shows the save slot's gem total as "X n" and animates it upward. Each AddGem call waits for its
 * delay, then raises only the shown count, grows the icon by 0.06 and plays a note. Update then
 * shrinks the icon by 0.01 per frame until it is back to its starting scale.
 */
using UnityEngine;
using System.Collections;

public class BigGemScript : MonoBehaviour {

	TextMesh gemNumbertext;
	int startingGemAmount;
	Vector3 startScale;

	// Use this for initialization
	void Start () {
		gemNumbertext = transform.parent.FindChild("Gems Number").GetComponent<TextMesh>();
		if (GameObject.Find ("Game Manager(Clone)") != null) {
			// The key is the manager's save slot plus "-NumberOfGemsPLUS", so slot 1 reads
			// "1-NumberOfGemsPLUS", defaulting to 0. Without a game manager the count stays 0 and
			// the text is left as authored.
			startingGemAmount = PlayerPrefs.GetInt ( GameObject.Find ("Game Manager(Clone)").GetComponent<GameManagerScript>().currentSaveSlot.ToString() + "-NumberOfGemsPLUS", 0);
			gemNumbertext.text = "X " + startingGemAmount.ToString();
		}
		startScale = transform.localScale;
	}

	public void AddGem(float delay) {
		StartCoroutine ("AddGemAnimate", delay);
	}

	IEnumerator AddGemAnimate(float delay) {
		yield return new WaitForSeconds (delay);
		startingGemAmount++;
		gemNumbertext.text = "X " + (startingGemAmount);
		transform.localScale += new Vector3(.06f,.06f,.06f);
		if (GameObject.Find ("Music Director(Clone)") != null) {
			GameObject.Find ("Music Director(Clone)").GetComponent<MusicDirector>().PlayNoteA (0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.localScale.x > startScale.x)
			transform.localScale -= new Vector3(.01f,.01f,.01f);
	}
}
