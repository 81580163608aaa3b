/*
 * Keeps a single music player across scene loads, playing it only in the mini game 3 play scene
 * when IsSoundMuted is not 1.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour
{
	private static BackgroundMusic instance;

	// Use this for initialization
	private void Start ()
	{
		// The first copy persists; copies from reloaded scenes are destroyed, so tracks never
		// overlap.
		if (instance == null) {
		
			instance = this;
		
			DontDestroyOnLoad (this.gameObject);
		
		} else {
		
			DestroyImmediate (this.gameObject);
		}
	}
	
	private void OnLevelWasLoaded (int level)
	{
		if (Application.loadedLevelName == MiniGame3Scenes.MINI_GAME_3_GAME_SCENE) {
			if (PlayerPrefs.GetInt ("IsSoundMuted") != 1) {
				this.GetComponent<AudioSource> ().Play ();
			} else {
				this.GetComponent<AudioSource> ().Stop ();
			}
		} else {
			this.GetComponent<AudioSource> ().Stop ();
		}	
	}
}
