using UnityEngine;
using UnityEngine.UI;

public class MiniGame3_ButtonHandler : MonoBehaviour {

	public GameObject MenuPanel;

	//sound
	private bool isSoundMuted;
	public Image soundButton;
	public Sprite soundSpriteOn;
	public Sprite soundSpriteOff;

	//best score
	public Text BestScore;

	// Use this for initialization
	void Start () {

		BestScore.text = PlayerPrefs.GetInt ("Score").ToString ();

		if (PlayerPrefs.GetInt ("IsSoundMuted") == 1) {

			isSoundMuted = true;
			soundButton.overrideSprite = soundSpriteOff;

		} else {

			isSoundMuted = false;
			soundButton.overrideSprite = soundSpriteOn;

		}

	}
	// Update is called once per frame
	void Update () {


		//blackberry
		if (Input.GetKeyDown (KeyCode.Escape)) {


			OnButtonExit ();



		}

	}

	//plays game button
	public void OnButtonPlay() {

		Application.LoadLevel(MiniGame3Scenes.MINI_GAME_3_LOADING_SCENE);

	}

	//info button
	public void OnButtonInfo() {

		Application.LoadLevel (MiniGame3Scenes.MINI_GAME_3_HOWTO_SCENE);

	}

	//sound toggle button
	public void OnButtonSound() {

		isSoundMuted = !isSoundMuted;

		if (isSoundMuted) {

			soundButton.overrideSprite = soundSpriteOff;
			PlayerPrefs.SetInt ("IsSoundMuted", 1);

		} else {

			soundButton.overrideSprite = soundSpriteOn;
			PlayerPrefs.SetInt ("IsSoundMuted", 0);

		}

		//save settings
		PlayerPrefs.Save ();


	}

	//back to mini games main menu
	public void OnButtonExit() {

		Time.timeScale = 1;
		Application.LoadLevel (Scenes.MINI_GAMES_SCENE);

	}

	//load leaderboard
	public void OnButtonLeaderboard() {

		Application.LoadLevel (MiniGame3Scenes.MINI_GAME_3_LEADERBOARD_SCENE);

	}

}
