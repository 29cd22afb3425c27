/*
 * Lets the player mark a hex with the mouse. A left click toggles its guide between a fixed scale
 * and zero. A right click toggles the number's colour between blue and white.
 */
using UnityEngine;

public class BlueHexFlower : MonoBehaviour {

	bool isOff = false;
	bool guideIsOff = false;
	
	void OnMouseOver () {
		if (Input.GetMouseButtonDown(0)) {
			ToggleHexGuide();
		}

		if (Input.GetMouseButtonDown(1)) {

			isOff = !isOff;

			if (isOff) {
				transform.FindChild("Hex Number").GetComponent<TextMesh>().color = new Color(64/255f, 181/255f, 249/255f, 1);
				// When guideIsOff is true the guide is at full size, so marking the hex blue also
				// shrinks its guide away.
				if (guideIsOff) {
					ToggleHexGuide();
				}
			} else {
				transform.FindChild("Hex Number").GetComponent<TextMesh>().color = new Color(255/255f, 255/255f, 255/255f, 1);
			}
		}
	}

	void ToggleHexGuide() {
		guideIsOff = !guideIsOff;
		if (guideIsOff) {
			iTween.ScaleTo(transform.FindChild("Guide").gameObject, new Vector3(4.220618f, 1.730975f, 5.205332f), 0.3f);
		} else {
			iTween.ScaleTo(transform.FindChild("Guide").gameObject, new Vector3(0, 0, 0), 0.3f);
		}
		
	}
}
