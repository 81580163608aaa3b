/*
 * Runs the game-over screen: on load it counts a death, opens the on-screen keyboard, shows the
 * saved score and adds coins from it. Update copies typed text into the name field until the
 * keyboard is done, then, once only, files the score into the top-ten list, shows an ad and loads
 * the main menu after a short delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MiniGame5_GameOver : MonoBehaviour
{
	private TouchScreenKeyboard keyboard;
	private int currentScore;
	public Text scoreText, userName;
	private bool keyboardDone;

	void Awake ()
	{
		// The number of deaths will increment for each minigame
		if(PlayerPrefs.HasKey("MiniGame5_NumberOfDeaths") == true)
		{
			PlayerPrefs.SetInt("MiniGame5_NumberOfDeaths", PlayerPrefs.GetInt("MiniGame5_NumberOfDeaths") + 1); 
		}
		else
			PlayerPrefs.SetInt("MiniGame5_NumberOfDeaths", 1);
		
		// Open the keyboard so that the user can type in his/her name
		keyboard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default);
			
		// Retrieve the current score
		// Set/Display the ending text
		currentScore = PlayerPrefs.GetInt("score");
		scoreText.text = "Score : " + currentScore;
			
		// SAVE THE SCORE/COIN, SO THAT THE USER CAN HAVE PERMANENT COINS ACROSS ALL GAMES
		if(PlayerPrefs.HasKey("MyCoins") == true)
		{
			// Save the new combine score into PlayerPrefs
			// [Coins Earned] = [Current Score / 100]
			// For every 100 score, it will reward the user with 1 Shellmillion
			// For example, if the user obtains 110 points, it will add 1 coin
			// If the user got 5000, it will give a total of 50 SHELLMILLIONS
			int addScore = PlayerPrefs.GetInt("MyCoins");
			// Coins are added only when MyCoins already exists. Integer division truncates before
			// rounding, so a score of 99 adds nothing.
			addScore = addScore + Mathf.RoundToInt(currentScore / 100);
			PlayerPrefs.SetInt("MyCoins", addScore);
			PlayerPrefs.Save ();
		}
	}
	
	void Update()
	{
		// Keep checking the input from the user
		// If the length exceeds 16, then don't update the name anymore
		if(keyboard !=  null && userName.text.Length < 16)
			userName.text = keyboard.text;
		
		// If the user has finished inputting his/her name (or no keyboard could open)
		// and the user has not finished, then it would do the following
		if((keyboard == null || keyboard.done == true) && keyboardDone == false)
		{
			// Set first, because done stays true on later frames and the score and ad would
			// otherwise repeat.
			keyboardDone = true;
			
			// NAME IS BLANK
			if(userName.text.Length == 0)
				userName.text = "Unknown Runner";
			
			// Add names and score into the leader board
			AddScore();
			
			// INTERSTITIAL AD
			AdvertisementsManager.instance.ShowMiniGame5Interstitial();
			
			// Wait a certain period of time before LOADING SCENE (MAIN MENU PAGE)
			Invoke("DelayLoadScene", 0.22f);
		}
	}

	void DelayLoadScene()
	{
		SceneManager.LoadScene(MiniGame5_Scenes.MINI_GAME_5_MAINMENU_SCENE);
	}
	
	void AddScore()
	{
		// Slots 1 to 10 use keys such as "1MiniGame5_High_Score". Empty slots read 0, so a score
		// of 0 is never entered, and a tie ranks below the existing entry.
		for(int i = 1; i <= 10; i++)
		{
			// CHECK FOR THE LEADERBOARD COMPARATOR
			// First, check if the current score is higher than the list of high score
			if(currentScore > PlayerPrefs.GetInt(i + "MiniGame5_High_Score"))
			{
				// INSERTION
				// If the current score is the higher, then shift the list downward
				// by 1 position
				for(int j = 10; j > i; j--)
				{
					// Works from the bottom up, so each entry is copied before it is overwritten,
					// and slot 10 drops off. Inserting 500 into 900, 400, 300 puts 500 in slot 2
					// and moves 400 to slot 3.
					PlayerPrefs.SetInt(j + "MiniGame5_High_Score", PlayerPrefs.GetInt((j - 1) + "MiniGame5_High_Score"));
					PlayerPrefs.SetString(j + "MiniGame5_User_Name", PlayerPrefs.GetString((j - 1) + "MiniGame5_User_Name"));
				}

				// If it's already downward, then add the current score to the list
				PlayerPrefs.SetInt(i + "MiniGame5_High_Score", currentScore);
				PlayerPrefs.SetString(i + "MiniGame5_User_Name", userName.text);
				PlayerPrefs.Save ();

				break;
			}
		}
	}

	// Button used to open the keyboard
	public void OpenKeyboard()
	{
		if(keyboard == null || keyboard.active == false)
			keyboard = TouchScreenKeyboard.Open(string.Empty, TouchScreenKeyboardType.Default);
	}

	void tempInvoke()
	{
		Application.LoadLevel(MiniGame5_Scenes.MINI_GAME_5_MAINMENU_SCENE);
	}
}
