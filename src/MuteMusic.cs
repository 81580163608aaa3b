/*
 * Checks the shared Muted_Music flag only once, on creation, so toggling the flag later does not
 * stop a clip that is already playing.
 */
using UnityEngine;

public class MuteMusic : MonoBehaviour 
{

	// This class plays the attached music clip once when it is created
	// unless the music has been muted
	
	private bool isMusicMuted;
	private AudioClip soundClip;

	void Awake()
	{
		soundClip = this.gameObject.GetComponent<AudioSource>().clip;

		// If Music is muted before, keep it muted
		if(PlayerPrefs.GetInt("Muted_Music") == 1)
			isMusicMuted = true;

		if(isMusicMuted == false)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(soundClip); 
	}
}
