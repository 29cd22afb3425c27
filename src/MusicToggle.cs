/*
 * Keeps a music on/off choice in PlayerPrefs under MusicDisabled. It applies the choice by muting
 * or unmuting the global AudioListener and swapping the button's material to match.
 */
using UnityEngine;

public class MusicToggle : MonoBehaviour
{
	public Material on;
	public Material off;

	void Awake ()
	{
		// Only the off state is applied at load; when music is on, the listener volume and
		// material are left as they are.
		if (PlayerPrefs.GetInt ("MusicDisabled", 0) == 1)
		{
			GetComponent<Renderer>().material = off;
			AudioListener.volume = 0;
		}
	}

	void OnMouseEnter ()
	{
		iTween.ColorTo (gameObject, new Color (0.7f, 0.7f, 0.7f, 1f), 0.08f);
	}
	
	void OnMouseOver ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			if (PlayerPrefs.GetInt ("MusicDisabled", 0) == 0)
			{
				PlayerPrefs.SetInt ("MusicDisabled", 1);
				GetComponent<Renderer>().material = off;
				// The swapped-in material brings its own render queue, so the queue is set again
				// after each swap.
				GetComponent<Renderer>().material.renderQueue = 4502;
				AudioListener.volume = 0;
				PlayerPrefs.Save();
			}
			else if (PlayerPrefs.GetInt ("MusicDisabled", 0) == 1)
			{
				PlayerPrefs.SetInt ("MusicDisabled", 0);
				GetComponent<Renderer>().material = on;
				GetComponent<Renderer>().material.renderQueue = 4502;

				AudioListener.volume = 1;
				PlayerPrefs.Save ();
			}
		}
	}

	void OnMouseExit ()
	{
		iTween.ColorTo (gameObject, new Color (1f, 1f, 1f, 1f), 0.08f);
	}
}
