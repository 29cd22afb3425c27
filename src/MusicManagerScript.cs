/*
 * Plays game sounds on the music's beat grid. The Play methods only store a pan value or set a
 * flag. Update then advances a timer by how far the master timer's playback has moved and, once a
 * window is due, spawns one prefab instance for each pending queue. Each instance is delayed until
 * the master timer's clip ends. Start starts the master timer and the Main Mix backing track, and
 * every frame the master is seeked to the backing track's sample position so the two clips stay
 * aligned.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusicManagerScript : MonoBehaviour 
{
	/// <summary>
	/// Beats per minute; at 120 one beat lasts 0.5 s. Zero makes the Update threshold infinite, so
	/// no queued sound is ever played.
	/// </summary>
	public int BPM;

	public GameObject audioTrackPrefab;

	public AudioClip noteA1, noteA2, noteA3, noteA4;
	public AudioClip noteB1, noteB2, noteB3, noteB4;
	public AudioClip puzzleComplete;
	public AudioClip wrongGuess;

	/// <summary>
	/// Each entry is the pan of one pending note; at most one entry per queue is played in each
	/// window, oldest first.
	/// </summary>
	private List<float> audioStackNoteA = new List<float>();
	private List<float> audioStackNoteB = new List<float>();
	private List<float> audioStackWrongNote = new List<float>();
	/// <summary>
	/// A flag rather than a queue: several completion requests made before the next window produce
	/// a single sound.
	/// </summary>
	private bool audioStackPuzzleComplete;

	private AudioSource masterTimer;
	private AudioSource mainMix;

	/// <summary>
	/// Seconds of music played since the last window fired, measured on the master timer and not on
	/// frame time.
	/// </summary>
	private float audioTimer;
	private float currentAudioTime;

	void Start () 
	{
		masterTimer = GetComponent<AudioSource>();
		mainMix = transform.FindChild("Main Mix").GetComponent<AudioSource>();
		masterTimer.Play();
		mainMix.Play();
	}
	
	void Update () 
	{
		// Locking first means the time read just below already reflects the backing track's
		// position this frame.
		LockMasterAndBackingTrack();
		UpdateMusicDeltaTime();

		// At 120 BPM the first window fires at 0.25/2 = 0.125 s, and then 0.5/2 = 0.25 s is
		// subtracted, leaving -0.125. The next window therefore comes after another 0.25 s of
		// music, half a beat later.
		if (audioTimer >= 0.25f / (BPM/60f))
		{
			if (audioStackNoteA.Count > 0)
			{
				GameObject newSound = (GameObject)Instantiate(audioTrackPrefab, Vector3.zero, transform.rotation);
				// Random.Range with int arguments excludes the upper bound, so soundId is 1 to 4
				// and exactly one clip is chosen.
				int soundId = Random.Range(1,5);
				if (soundId == 1)
					newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().clip = noteA1;
				if (soundId == 2)
					newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().clip = noteA2;
				if (soundId == 3)
					newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().clip = noteA3;
				if (soundId == 4)
					newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().clip = noteA4;

				newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().pan = audioStackNoteA[0];
				// The delay is the master clip's remaining samples divided by 44100, so the note
				// starts when the master clip next wraps; with 22050 samples left it waits 0.5 s.
				newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().PlayDelayed((masterTimer.clip.samples - masterTimer.timeSamples) / 44100f);

				audioStackNoteA.RemoveAt(0);
			}
			if (audioStackNoteB.Count > 0)
			{
				GameObject newSound = (GameObject)Instantiate(audioTrackPrefab, Vector3.zero, transform.rotation);
				int soundId = Random.Range(1,5);
				if (soundId == 1)
					newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().clip = noteB1;
				if (soundId == 2)
					newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().clip = noteB2;
				if (soundId == 3)
					newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().clip = noteB3;
				if (soundId == 4)
					newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().clip = noteB4;
				
				newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().pan = audioStackNoteB[0];
				newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().PlayDelayed((masterTimer.clip.samples - masterTimer.timeSamples) / 44100f);
				
				audioStackNoteB.RemoveAt(0);
			}
			if (audioStackWrongNote.Count > 0)
			{
				GameObject newSound = (GameObject)Instantiate(audioTrackPrefab, Vector3.zero, transform.rotation);
				newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().clip = wrongGuess;
				newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().pan = audioStackWrongNote[0];
				newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().PlayDelayed((masterTimer.clip.samples - masterTimer.timeSamples) / 44100f);

				audioStackWrongNote.RemoveAt(0);
			}
			if (audioStackPuzzleComplete)
			{
				GameObject newSound = (GameObject)Instantiate(audioTrackPrefab, Vector3.zero, transform.rotation);
				newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().clip = puzzleComplete;
				newSound.GetComponent<AudioTrack>().GetComponent<AudioSource>().PlayDelayed((masterTimer.clip.samples - masterTimer.timeSamples) / 44100f);

				audioStackPuzzleComplete = false;
			}
			audioTimer -= (0.5f / (BPM/60f));
		}
	}

	void UpdateMusicDeltaTime()
	{
		float lastAudioTime = currentAudioTime;
		currentAudioTime = masterTimer.time;
		// When the looping master wraps, its time drops; in an 8 s clip, 7.9 then 0.1 becomes 7.9
		// - 8 = -0.1, giving a step of 0.2 s instead of -7.8.
		if (lastAudioTime > currentAudioTime)
			lastAudioTime -= (masterTimer.clip.length);
		float deltaAudioTime = currentAudioTime - lastAudioTime;
		
		audioTimer += deltaAudioTime;
	}

	void LockMasterAndBackingTrack()
	{
		// The copy is skipped once the main mix is past the master clip's length, so the master is
		// only seeked to positions inside its own clip.
		if (mainMix.time < masterTimer.clip.length)
		{
		masterTimer.timeSamples = mainMix.timeSamples;
		}
	}

	/// <summary>
	/// This only queues the request; the note plays at the next beat window in Update.
	/// </summary>
	public void PlayNoteA(float panPosition)
	{
		audioStackNoteA.Add(panPosition);
	}

	public void PlayNoteB(float panPosition)
	{
		audioStackNoteB.Add(panPosition);
	}
	
	public void PlayPuzzleComplete()
	{
		audioStackPuzzleComplete = true;
	}

	public void PlayWrongNote(float panPosition)
	{
		audioStackWrongNote.Add(panPosition);
	}

}
