/*
 * Fills the leaderboard with ten stored entries and returns to the menu on the back button or
 * Escape.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGame3_Leaderboard : MonoBehaviour {

	//for user storage view
	public Text[] score;
	public Text[] userName;
	
	// Use this for initialization
	void Awake () {
		
		//placing user names
		for (int counter = 1; counter <= 10; counter++) {
			
			// Each key is the rank plus a suffix, so "3MiniGame3_High_Score" fills slot 2; both
			// arrays need at least ten entries.
			score [counter-1].text = PlayerPrefs.GetInt (counter + "MiniGame3_High_Score").ToString();
			userName [counter-1].text = PlayerPrefs.GetString (counter + "MiniGame3_User_Name");
			
		}
		
	}

	void Update() {
		
		//android
		if (Input.GetKeyDown (KeyCode.Escape)) {
			
			OnButtonBack ();
			
		}
		
	}

	public void OnButtonBack() {

		Application.LoadLevel(MiniGame3Scenes.MINI_GAME_3_MENU_SCENE);

	}

}
