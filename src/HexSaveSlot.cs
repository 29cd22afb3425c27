/*
 * A clickable save slot. On start it shows the slot's completion as its saved gem count out of
 * 514. A click tells Menu Logic which slot was chosen, slides the parent off screen and plays a
 * note.
 */
using UnityEngine;

public class HexSaveSlot : MonoBehaviour
{
	public int slot;

	void Start ()
	{
		SetPercentage ();
	}

	public void SetPercentage ()
	{
		// The cast truncates: 257 gems gives 50%, and 513 gives 99%.
		int saveSlotPercentage = (int)((float)PlayerPrefs.GetInt (slot.ToString () + "-NumberOfGemsPLUS", 0) / 514 * 100);
		GameObject.Find ("Percentage " + slot.ToString ()).GetComponent<TextMesh> ().text = saveSlotPercentage.ToString () + "%";
	}

	void OnMouseEnter ()
	{
		iTween.ColorTo (gameObject, new Color (0.85f, 0.85f, 0.85f, 1f), 0.05f);
	}

	void OnMouseOver ()
	{
		if (Input.GetMouseButtonDown (0))
		{
			GameObject.Find("Menu Logic").GetComponent<MenuLogic>().ChooseSaveSlot(slot);
			iTween.MoveTo (transform.parent.gameObject, new Vector3 (0, -13, -0.05f), 3.5f);
			GameObject.Find ("Music Director(Clone)").GetComponent<MusicDirector>().PlayNoteB(0.5f);
		}
	}
	
	void OnMouseExit ()
	{
		iTween.ColorTo (gameObject, new Color (1f, 1f, 1f, 1f), 0.1f);
	}
}
