/*
 * One puzzle hex that reacts to hovering and to two input buttons. "Destroy Empty Hex" removes a
 * hex without a shape block. "Select Blue Hex" shrinks away a hex that has one. Both report
 * TileRemoved to HexScoring, and a blue find also reports CorrectTileFound. Pressing the wrong
 * button for the hex counts a mistake and shakes it instead.
 */
using UnityEngine;

public class HexBehaviour : MonoBehaviour {

	public bool containsShapeBlock;
	public ParticleSystem blockDestroy;

	public Material main;
	public Material highlighted;
	public Material transparent;

	HexScoring score;

	GameObject musicDirector;
	
	// Use this for initialization
	void Start () {
		renderer.material = main;

		score = GameObject.Find ("Score Text").GetComponent<HexScoring>();
		musicDirector = GameObject.Find ("Music Director(Clone)");
	}

	void OnMouseEnter () {
		renderer.material = highlighted;
		// Queue 3100 draws the highlighted material after the standard transparent queue of 3000.
		renderer.sharedMaterial.renderQueue = 3100;
		iTween.ShakeRotation(gameObject,new Vector3(18,0,0),0.2f);
	}
	
	void OnMouseOver () {
		
		if (Input.GetButtonDown ("Destroy Empty Hex")) {
			if (!containsShapeBlock) {
				score.TileRemoved ();
				ParticleSystem particles = (ParticleSystem) Instantiate(blockDestroy, transform.position, blockDestroy.transform.rotation);	
				if (musicDirector != null)
					musicDirector.GetComponent<MusicDirector>().PlayNoteB (transform.position.x / 7.04f);
				// The particle object is removed 2.5 seconds after the burst starts.
				Destroy(particles.gameObject, 2.5f);
				Destroy(gameObject);
			} else {
				score.Mistake ();
				if (musicDirector != null)
					musicDirector.GetComponent<MusicDirector>().PlayWrongNote (transform.position.x / 7.04f);
				iTween.ShakePosition(gameObject, new Vector3(.1f, .1f, 0), .3f);
			}
		}

		if (Input.GetButtonDown ("Select Blue Hex")) {
			if (containsShapeBlock) {
				score.TileRemoved ();
				score.CorrectTileFound ();
				// Turning off the collider stops mouse events during the 0.3 second shrink, so one
				// hex can't be counted twice.
				GetComponent<MeshCollider>().enabled = false;
				if (musicDirector != null)
					musicDirector.GetComponent<MusicDirector>().PlayNoteA (transform.position.x / 7.04f);
				// When the shrink completes, iTween calls DestroyThis by name.
				iTween.ScaleTo(gameObject,iTween.Hash("scale", Vector3.zero, "time", 0.3f, "oncomplete", "DestroyThis"));
			} else {
				score.Mistake ();
				if (musicDirector != null)
					musicDirector.GetComponent<MusicDirector>().PlayWrongNote (transform.position.x / 7.04f);
				iTween.ShakePosition(gameObject, new Vector3(.1f, .1f, 0), .3f);
			}
		}
	}

	void OnMouseExit () {
		renderer.material = main;
	}

	void DestroyThis () {
		Destroy (gameObject);
	}
}
