/*
 * Sets the renderer's render queue at start, either on the shared material for every user of it
 * or, with affectLocalOnly, on this object's own copy.
 */
using UnityEngine;

public class SetRenderQueue : MonoBehaviour 
{
	public int renderQueue;
	public bool affectLocalOnly;

	void Start () 
	{
		if (!affectLocalOnly)
			GetComponent<Renderer>().sharedMaterial.renderQueue = renderQueue;
		else
			GetComponent<Renderer>().material.renderQueue = renderQueue;
	}
}
