/*
 * On creation, plays the AudioSource's own clip as a one-shot unless the shared Muted_Sound flag
 * is 1; a missing key reads as 0, so the clip plays.
 */
using UnityEngine;

public class PrefabSound : MonoBehaviour 
{
	// This class is used for the pop-up
	// When the game first starts, which the user clicks on 'play' button
	// it will play the sound once
	
	private bool isSoundMuted;
	private AudioClip soundClip;

	// Use this for initialization
	void Awake () 
	{
		soundClip = this.gameObject.GetComponent<AudioSource>().clip;
		
		// If Sound is muted before, keep it muted
		if(PlayerPrefs.GetInt("Muted_Sound") == 1)
			isSoundMuted = true;
		
		if(isSoundMuted == false)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(soundClip); 
	}
}
