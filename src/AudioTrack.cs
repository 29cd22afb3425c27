/*
 * Survives scene loads, then destroys its object once the attached AudioSource stops playing.
 */
using UnityEngine;

public class AudioTrack : MonoBehaviour {

	AudioSource audioSource;

	void Awake(){
		DontDestroyOnLoad(gameObject);
		audioSource = GetComponent<AudioSource>();
	}
	
	void Update () {
		if (!audioSource.isPlaying)
			Destroy(gameObject);
	}
}
