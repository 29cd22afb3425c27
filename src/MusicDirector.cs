/*
 * Keeps one object alive across scenes that owns three child music managers and sends every sound
 * request to the track that is current. Start looks up the children named Melodia, Aeolian and
 * Raindrops, so a request made before Start runs would reach a null manager. ChangeTrack
 * crossfades by tweening the old track's Main Mix volume to 0 and the new one's to 1 over three
 * seconds. The Play methods pass the request on to the matching manager, which queues it so the
 * sound lands on the beat.
 */
using UnityEngine;

public class MusicDirector : MonoBehaviour 
{
	public enum Track {Melodia, Aeolian, Raindrops};
	public Track currentTrack;

	private MusicManagerScript melodia;
	private MusicManagerScript aeolian;
	private MusicManagerScript raindrops;

	void Awake()
	{
		// Survives scene loads, so the music and its beat clock keep running between the menu and
		// the puzzles.
		DontDestroyOnLoad(gameObject);
	}

	void Start () 
	{
		melodia = transform.FindChild("Melodia").GetComponent<MusicManagerScript>();
		aeolian = transform.FindChild("Aeolian").GetComponent<MusicManagerScript>();
		raindrops = transform.FindChild("Raindrops").GetComponent<MusicManagerScript>();
	}

	public void ChangeTrack(Track targetTrack)
	{
		// Asking for the track that is already current does nothing, so a running fade is never
		// restarted.
		if (targetTrack!=currentTrack)
		{
			// Only the Main Mix child is faded; the manager keeps running, so a faded-out track
			// stays in step and can fade back in.
			if (currentTrack == Track.Melodia)
			{
				iTween.AudioTo(melodia.transform.FindChild("Main Mix").gameObject, iTween.Hash("volume", 0f, "time", 3f, "easetype", iTween.EaseType.easeOutQuad));
			}
			if (currentTrack == Track.Aeolian)
			{
				iTween.AudioTo(aeolian.transform.FindChild("Main Mix").gameObject, iTween.Hash("volume", 0f, "time", 3f, "easetype", iTween.EaseType.easeOutQuad));
			}
			if (currentTrack == Track.Raindrops)
			{
				iTween.AudioTo(raindrops.transform.FindChild("Main Mix").gameObject, iTween.Hash("volume", 0f, "time", 3f, "easetype", iTween.EaseType.easeOutQuad));
			}
			// Exactly one of these branches matches, because targetTrack is one of three enum
			// values, and that branch records the new current track.
			if (targetTrack == Track.Melodia)
			{
				iTween.AudioTo(melodia.transform.FindChild("Main Mix").gameObject, iTween.Hash("volume", 1f, "time", 3f, "easetype", iTween.EaseType.easeOutQuad));
				currentTrack = Track.Melodia;
			}
			if (targetTrack == Track.Aeolian)
			{
				iTween.AudioTo(aeolian.transform.FindChild("Main Mix").gameObject, iTween.Hash("volume", 1f, "time", 3f, "easetype", iTween.EaseType.easeOutQuad));
				currentTrack = Track.Aeolian;
			}
			if (targetTrack == Track.Raindrops)
			{
				iTween.AudioTo(raindrops.transform.FindChild("Main Mix").gameObject, iTween.Hash("volume", 1f, "time", 3f, "easetype", iTween.EaseType.easeOutQuad));
				currentTrack = Track.Raindrops;
			}
		}
	}

	/// <summary>
	/// The pan value is passed through unchanged; only the current track's manager receives it and
	/// plays the note at its next beat window.
	/// </summary>
	public void PlayNoteA(float panPosition)
	{
		if (currentTrack == Track.Melodia)
			melodia.PlayNoteA(panPosition);
		if (currentTrack == Track.Aeolian)
			aeolian.PlayNoteA(panPosition);
		if (currentTrack == Track.Raindrops)
			raindrops.PlayNoteA(panPosition);
	}

	public void PlayNoteB(float panPosition)
	{
		if (currentTrack == Track.Melodia)
			melodia.PlayNoteB(panPosition);
		if (currentTrack == Track.Aeolian)
			aeolian.PlayNoteB(panPosition);
		if (currentTrack == Track.Raindrops)
			raindrops.PlayNoteB(panPosition);
	}

	public void PlayPuzzleComplete()
	{
		if (currentTrack == Track.Melodia)
			melodia.PlayPuzzleComplete();
		if (currentTrack == Track.Aeolian)
			aeolian.PlayPuzzleComplete();
		if (currentTrack == Track.Raindrops)
			raindrops.PlayPuzzleComplete();
	}

	public void PlayWrongNote(float panPosition)
	{
		if (currentTrack == Track.Melodia)
			melodia.PlayWrongNote (panPosition);
		if (currentTrack == Track.Aeolian)
			aeolian.PlayWrongNote (panPosition);
		if (currentTrack == Track.Raindrops)
			raindrops.PlayWrongNote (panPosition);

	}
}
