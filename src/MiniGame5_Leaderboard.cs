/*
 * Shows the saved top ten in ten score and name labels, and returns to the main menu on Back or
 * Escape.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MiniGame5_Leaderboard : MonoBehaviour 
{

	public Text[] score, userName;

	void Awake()
	{
		// Retrieve the scores by updating the leaderboard
		for(int i = 1; i <= 10; i++)
		{
			// Slot i fills label i-1, so both arrays need at least ten entries.
			score[i-1].text = PlayerPrefs.GetInt(i + "MiniGame5_High_Score").ToString();
			userName[i-1].text = PlayerPrefs.GetString(i + "MiniGame5_User_Name");
		}
	}

	void Update()
	{
		// Whenever the user press ESCAPE, it will go back to the MAIN MENU
		if(Input.GetKeyDown(KeyCode.Escape))
			OnButtonBack();
	}
	
	public void OnButtonBack()
	{
		Application.LoadLevel(MiniGame5_Scenes.MINI_GAME_5_MAINMENU_SCENE);
	}
}
