/*
 * Darkens while hovered, and on click slides the Title Screen object back to the origin over two
 * seconds.
 */
using UnityEngine;

public class MenuToTitleButton : MonoBehaviour 
{
	void OnMouseEnter()
	{
		GetComponent<Renderer>().material.color = new Color (0.6f, 0.6f, 0.6f, 1f);
	}
	
	void OnMouseOver()
	{
		if (Input.GetMouseButtonDown(0))
		{
			
			iTween.MoveTo(GameObject.Find("Title Screen"), new Vector3(0, 0, -0.05f), 2f);
		}
	}

	void OnMouseExit()
	{
		GetComponent<Renderer>().material.color = new Color (0.75f, 0.75f, 0.75f, 1f);
	}
}
