/*
 * Tweens the object's colour over 0.8 seconds. FadeIn goes to transparent white. FadeOut goes to
 * opaque white and, after the same 0.8 seconds, loads the given scene by index or by name, so the
 * load starts when the fade ends.
 */
using UnityEngine;
using System.Collections;

public class FaderScript : MonoBehaviour {

	public void FadeIn () {
		iTween.ColorTo(this.gameObject, new Color(1f, 1f, 1f, 0f), 0.8f);
	}

	public void FadeOut (int sceneToLoad) {
		iTween.ColorTo(this.gameObject, new Color(1f, 1f, 1f, 1f), 0.8f);
		StartCoroutine ("ChangeScene", sceneToLoad);
	}

	public void FadeOut (string sceneToLoad) {
		iTween.ColorTo(this.gameObject, new Color(1f, 1f, 1f, 1f), 0.8f);
		StartCoroutine ("ChangeScene", sceneToLoad);
	}

	IEnumerator ChangeScene (int scene) {
		yield return new WaitForSeconds (0.8f);
		Application.LoadLevel (scene);
	}

	IEnumerator ChangeScene (string scene) {
		yield return new WaitForSeconds (0.8f);
		Application.LoadLevel (scene);
	}
}
