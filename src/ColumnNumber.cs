/*
 * Column label toggles. A left click shows or hides its "Line" child. A right click switches the
 * text between light and dark grey, and hides the line when it turns light grey.
 */
using UnityEngine;

public class ColumnNumber : MonoBehaviour {

	public Font fontBlack;
	public Material blackMat;

	public Font fontGrey;
	public Material greyMat;

	bool isOff = false;

	void OnMouseOver () {

		if (Input.GetMouseButtonDown(0)) {
			transform.FindChild("Line").renderer.enabled = !transform.FindChild("Line").renderer.enabled;
		}

		if (Input.GetMouseButtonDown(1)) {
			isOff = !isOff;

			if (isOff) {
				GetComponent<TextMesh>().color = new Color(217/255f, 217/255f, 217/255f, 1);
				if (transform.FindChild("Line").renderer.enabled) {
					transform.FindChild("Line").renderer.enabled = false;
				}
			} else {
				GetComponent<TextMesh>().color = new Color(70/255f, 70/255f, 70/255f, 1);
			}

			
		}
	}
}
