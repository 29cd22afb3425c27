/*
 * Level hex on the menu. It starts locked, with its lock overlay shown and its collider off.
 * Callers unlock it instantly with SetLevelAsActive, or with UnlockAnimation, which shrinks the
 * overlay and plays a note. Hovering highlights and shakes it, and a left click switches the music
 * to levelTrack and fades out to the scene named by its "Hex Number" text.
 */
using UnityEngine;

public class MenuHexLevel : MonoBehaviour {

	public Material main;
	public Material highlighted;
	public MusicDirector.Track levelTrack;

	void Awake () {
		transform.FindChild("Locked Level Hex").renderer.enabled = true;
		GetComponent<MeshCollider> ().enabled = false;
	}

	public void SetLevelAsActive () {
		transform.FindChild("Locked Level Hex").renderer.enabled = false;
		GetComponent<MeshCollider> ().enabled = true;
	}

	public void SetLevelAsInActive () {
		transform.FindChild("Locked Level Hex").renderer.enabled = true;
		GetComponent<MeshCollider> ().enabled = false;
	}

	public void UnlockAnimation () {
		iTween.ScaleTo(this.transform.FindChild("Locked Level Hex").gameObject, Vector3.zero, 0.5f);
		if (GameObject.Find ("Music Director(Clone)") != null) {
			// The note gets the x position divided by 7.04, as on puzzle hexes.
			GameObject.Find ("Music Director(Clone)").GetComponent<MusicDirector>().PlayNoteA (transform.position.x / 7.04f);
		}
		GetComponent<MeshCollider>().enabled = true;
	}

	void OnMouseEnter () {
		renderer.material = highlighted;
		renderer.sharedMaterial.renderQueue = 3100;
		iTween.ShakeRotation(gameObject,new Vector3(18,0,0),0.2f);
	}
	
	void OnMouseOver () {
		
		if (Input.GetMouseButtonDown (0)) {
			if (GameObject.Find ("Music Director(Clone)") != null) {
				GameObject.Find ("Music Director(Clone)").GetComponent<MusicDirector> ().ChangeTrack (levelTrack);
			}
			// The scene is loaded by name, so the "Hex Number" text must match a scene name.
			GameObject.Find ("Fader").GetComponent<FaderScript>().FadeOut(transform.FindChild("Hex Number").GetComponent<TextMesh>().text);
		}
	}
	
	void OnMouseExit () {
		renderer.material = main;
	}
}
