/*
 * Runs the mini-game's main menu: restores the sound and music toggle icons from the saved mute
 * flags, flips and saves a flag on each toggle press, and loads the leaderboard, a difficulty
 * scene or the collection's mini-games scene. Other scripts read the same Muted_Sound and
 * Muted_Music keys.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MiniGame5_ButtonHandler : MonoBehaviour 
{
	public GameObject Start_Panel;
	public GameObject Button_Sound, Button_Music;
	public Sprite spriteSound_Off, spriteSound_On;
	public Sprite spriteMusic_Off, spriteMusic_On;

	private bool isSoundMuted, isMusicMuted;

	void Awake()
	{
		// A missing key reads as 0, so a first launch starts unmuted.
		isSoundMuted = PlayerPrefs.GetInt("Muted_Sound") == 1;
		if(PlayerPrefs.GetInt("Muted_Sound") == 1)
			Button_Sound.GetComponent<Image>().overrideSprite = spriteSound_Off;
		else
			Button_Sound.GetComponent<Image>().overrideSprite = spriteSound_On;

		isMusicMuted = PlayerPrefs.GetInt("Muted_Music") == 1;
		if(PlayerPrefs.GetInt("Muted_Music") == 1)
			Button_Music.GetComponent<Image>().overrideSprite = spriteMusic_Off;
		else
			Button_Music.GetComponent<Image>().overrideSprite = spriteMusic_On;
	}

	void Update()
	{
		// Escape also fires for the Android back button.
		if(Input.GetKeyDown(KeyCode.Escape))
			OnButton_Exit();
	}

	public void OnButton_Sound()
	{
		isSoundMuted = !isSoundMuted;
		if(isSoundMuted)
		{
			Button_Sound.GetComponent<Image>().overrideSprite = spriteSound_Off;
			// Saving at once keeps the flag even if the app is closed before Unity writes
			// preferences on quit.
			PlayerPrefs.SetInt("Muted_Sound", 1);
			PlayerPrefs.Save();
		}
		else
		{
			Button_Sound.GetComponent<Image>().overrideSprite = spriteSound_On;
			PlayerPrefs.SetInt("Muted_Sound", 0);
			PlayerPrefs.Save();
		}
	}

	public void OnButton_Music()
	{
		isMusicMuted = !isMusicMuted;
		if(isMusicMuted)
		{
			Button_Music.GetComponent<Image>().overrideSprite = spriteMusic_Off;
			// The music object reads this flag only when a scene loads, so the change is heard
			// from the next level on.
			PlayerPrefs.SetInt("Muted_Music", 1);
			PlayerPrefs.Save();
		}
		else
		{
			Button_Music.GetComponent<Image>().overrideSprite = spriteMusic_On;
			PlayerPrefs.SetInt("Muted_Music", 0);
			PlayerPrefs.Save();
		}
	}

	public void OnButton_Leaderboard()
	{
		Application.LoadLevel(MiniGame5_Scenes.MINI_GAME_5_LEADERBOARD_SCENE);
	}

	public void OnButton_Easy()
	{
		Application.LoadLevel(MiniGame5_Scenes.MINI_GAME_5_EASY_SCENE);
	}

	public void OnButton_Normal()
	{
		Application.LoadLevel(MiniGame5_Scenes.MINI_GAME_5_NORMAL_SCENE);
	}

	public void OnButton_Hard()
	{
		Application.LoadLevel(MiniGame5_Scenes.MINI_GAME_5_HARD_SCENE);
	}

	public void OnButton_Expert()
	{
		Application.LoadLevel(MiniGame5_Scenes.MINI_GAME_5_EXPERT_SCENE);	
	}

	public void OnButton_Exit()
	{
		Application.LoadLevel (Scenes.MINI_GAMES_SCENE);
	}
}
