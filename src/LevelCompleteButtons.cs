/*
 * Level-complete button that lightens on hover. On a left click it fades out to the current scene,
 * to scene 0, or to the next scene index, depending on buttonType.
 */
using UnityEngine;

public class LevelCompleteButtons : MonoBehaviour {

	public enum ButtonType {
		Retry,
		Menu,
		Next
	}

	public ButtonType buttonType;
	
	void OnMouseEnter () {
		// The hover tint is light grey (243/255); OnMouseExit restores white.
		GetComponent<Renderer>().material.SetColor("_Color", new Color(243/255f, 243/255f, 243/255f, 1));
	}
	
	void OnMouseOver () {
		if (Input.GetMouseButtonDown(0)) {
			if (buttonType == ButtonType.Retry) {
				GameObject.Find ("Fader").GetComponent<FaderScript>().FadeOut (Application.loadedLevel);
			}

			if (buttonType == ButtonType.Menu) {
				GameObject.Find ("Fader").GetComponent<FaderScript>().FadeOut (0);
			}

			if (buttonType == ButtonType.Next) {
				GameObject.Find ("Fader").GetComponent<FaderScript>().FadeOut (Application.loadedLevel + 1);
			}
		}
	}
	
	void OnMouseExit () {
		GetComponent<Renderer>().material.SetColor("_Color", new Color(1, 1, 1, 1));
	}
}
