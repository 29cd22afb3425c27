/*
 * Gives any parentless object the "Hex Grid" object as its parent, even in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoParent : MonoBehaviour {

	void Update () {
		if (transform.parent == null) {
			transform.parent = GameObject.Find ("Hex Grid").transform;
		}
	}
}
