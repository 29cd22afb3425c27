/*
 * Quit button that dims to 0.6 grey on hover, returns to 0.75 on exit, and calls FadeOut(0) on
 * left click.
 */
using UnityEngine;

public class MenuQuitButton : MonoBehaviour {

	void OnMouseEnter()
	{
		renderer.material.color = new Color(.6f, .6f, .6f, 1);
	}

	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0))
		{
			GameObject.Find("Fader").GetComponent<FaderScript>().FadeOut(0);
		}
	}

	void OnMouseExit()
	{
		renderer.material.color = new Color(.75f, .75f, .75f, 1);
	}
}
