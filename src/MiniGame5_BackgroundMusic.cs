/*
 * Keeps one music object alive across scene loads and plays it only in the four difficulty scenes
 * while music is not muted; in every other scene it stops.
 */
using UnityEngine;

public class MiniGame5_BackgroundMusic : MonoBehaviour 
{
	private static MiniGame5_BackgroundMusic instance = null;

	void Start()
	{
		// This is if else is set here, because we want the background music to continue on without stopping
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad (this.gameObject);
		}
		else
		{
			// A second copy, made when the scene holding it loads again, removes itself so the
			// surviving object keeps playing.
			DestroyImmediate(gameObject);
		}
	}

	void OnLevelWasLoaded(int level)
	{
		if(Application.loadedLevelName == MiniGame5_Scenes.MINI_GAME_5_EASY_SCENE
		   || Application.loadedLevelName == MiniGame5_Scenes.MINI_GAME_5_NORMAL_SCENE
		   || Application.loadedLevelName == MiniGame5_Scenes.MINI_GAME_5_HARD_SCENE
		   || Application.loadedLevelName == MiniGame5_Scenes.MINI_GAME_5_EXPERT_SCENE)
		{
			if(PlayerPrefs.GetInt("Muted_Music") != 1)
				GetComponent<AudioSource>().Play();
			else
				GetComponent<AudioSource>().Stop ();
		}
		else
			GetComponent<AudioSource>().Stop ();
	}
}
