/*
 * Component with no methods; Unity serializes its public fields and shows them in the inspector.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EditorFunctions : MonoBehaviour {

	public bool snappingEnabled = false;
	public GameObject orangeHex;
	public GameObject blankHexGridParent;
	public GameObject blankHexOverlayParent;
	
	/// <summary>
	/// Private and unserialized, so the inspector neither shows nor saves it.
	/// </summary>
	private GameObject hexGridRefernce;
}
