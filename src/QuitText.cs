/*
 * Greys the text while hovered and calls Application.Quit on click; that call has no effect inside
 * the editor.
 */
using UnityEngine;

public class QuitText : MonoBehaviour 
{
	void OnMouseEnter()
	{
		iTween.ColorTo(gameObject, new Color (0.45f, 0.45f, 0.45f, 1f), 0.08f);
	}
	
	void OnMouseOver()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Application.Quit();
		}
	}
	
	void OnMouseExit()
	{
		iTween.ColorTo(gameObject, new Color (0.67f, 0.67f, 0.67f, 1f), 0.08f);
	}
}
