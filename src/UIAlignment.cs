/*
 * Positions the puzzle screen's score text, corner lines, info boxes, level name and logo at fixed
 * viewport points. Awake places them first and then calls SetCameraDistance, which moves the
 * camera and these objects back together for 16:10 and 4:3 screens.
 */
using UnityEngine;

public class UIAlignment : MonoBehaviour 
{
	Camera camera;

	Vector3 corner = new Vector3(0.04515735f, 0.7994569f, 10f);
	Vector3 box1 = new Vector3(0.9316603f, 0.9417014f, 10f);
	Vector3 box2 = new Vector3(0.9316603f, 0.8478614f, 10f);
	Vector3 logo = new Vector3(0.01964582f, 0.009323835f, 10f);
	Vector3 levelName = new Vector3(0.9244917f, 0.05458078f, 10f);

	Vector3 scoreText = new Vector3(0.9770967f, 0.9347133f, 9.993157f);

	void Awake () 
	{
		camera = GameObject.Find("Main Camera").GetComponent<Camera>();

		GameObject.Find("Score Text").transform.position = camera.ViewportToWorldPoint(scoreText);
		
		transform.FindChild("Corner Lines").transform.position = camera.ViewportToWorldPoint(corner);
		transform.FindChild("Info Box 1").transform.position = camera.ViewportToWorldPoint(box1);
		transform.FindChild("Info Box 2").transform.position = camera.ViewportToWorldPoint(box2);
		transform.FindChild("Level Name").transform.position = camera.ViewportToWorldPoint(levelName);
		transform.FindChild("Logo").transform.position = camera.ViewportToWorldPoint(logo);

		SetCameraDistance ();
	}

	void SetCameraDistance ()
	{
		// This is an exact float comparison: only an aspect equal to 1.6 or 4/3 as computed
		// matches, and any other aspect keeps the Awake positions.
		if (camera.aspect == 1.6f)
		{
			// The camera, the score text and this object all move by the same z, so they keep
			// their relative depth; the score text also moves 0.1 along its x axis.
			camera.transform.Translate(new Vector3 (0, 0, -1.5f));
			GameObject.Find("Score Text").transform.Translate(new Vector3(0.1f, 0, -1.5f));
			transform.Translate(new Vector3 (0, 0, -1.5f));
		}
		else if (camera.aspect == 4f/3f)
		{
			camera.transform.Translate(new Vector3 (0, 0, -5));
			GameObject.Find("Score Text").transform.Translate(new Vector3(0.22f, 0, -5f));
			transform.Translate(new Vector3 (0, 0, -5));
		}
	}
}
