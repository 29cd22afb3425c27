/*
 * Places the menu logo, the music toggle and the corner lines at fixed viewport points, so they
 * take the same screen spots whatever the aspect ratio.
 */
using UnityEngine;

public class MenuUIAlignment : MonoBehaviour
{
	Camera camera;

	/// <summary>
	/// In these viewport points x and y are fractions of the screen and z is the distance from the
	/// camera.
	/// </summary>
	Vector3 logo = new Vector3 (0.97f, -1.39f, 7.9f);
	Vector3 musicToggle = new Vector3 (0.03f, -1.39f, 7.9f);
	
	Vector3 cornerLines = new Vector3(0.046f, 0.8f, 10f);

	void Awake () 
	{
		camera = GameObject.Find("Main Camera").GetComponent<Camera>();

		transform.FindChild("ALNOTEC Logo").transform.position = camera.ViewportToWorldPoint(logo);
		transform.FindChild("Music Toggle").transform.position = camera.ViewportToWorldPoint(musicToggle);
		
		GameObject.Find("Corner Lines").transform.position = camera.ViewportToWorldPoint(cornerLines);
	}
}
