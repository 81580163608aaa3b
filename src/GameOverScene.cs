/*
 * Ends a mini game 3 run: it updates the saved best score, adds coins, shows the result and lets
 * the player type a name before saving it into a ten-entry high score table. Either the play or
 * home button saves the entry, then loads the loading or menu scene. Score and message come from
 * GameScene's static fields.
 */
using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.SceneManagement;

public class GameOverScene : MonoBehaviour
{

	private float bottomY;
	private float leftX;
	private float topY;
	private float rightX;
	public Text scoreNumber;
	public Text bestNumber;
	public Text overText;
	public AudioClip btnClip;
	public static AudioSource btnSource;
	public Text userName;
	private TouchScreenKeyboard keyboard;
	private string overTextValue;
	private bool isSoundMuted;
	private bool scoreUpdated;
	
	// Use this for initialization
	private void Start ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		float distance = (transform.position - Camera.main.transform.position).z;
		leftX = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, distance)).x;
		rightX = Camera.main.ViewportToWorldPoint (new Vector3 (1, 0, distance)).x;
		topY = Camera.main.ViewportToWorldPoint (new Vector3 (0, 1, -distance)).y;
		bottomY = Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, distance)).y;
		
		// Best defaults to 0 when unsaved; a higher run score replaces it.
		int scoreNum = PlayerPrefs.GetInt ("Score", 0);
		if (GameScene.currentScoreNum > scoreNum) {
			scoreNum = GameScene.currentScoreNum;
			PlayerPrefs.SetInt ("Score", scoreNum);
		}
		scoreNumber.text = "" + GameScene.currentScoreNum;
		
		// Coins are only added if the MyCoins key already exists; e.g. a score of 8 gives 8 / 1.6
		// = 5 coins.
		if (PlayerPrefs.HasKey ("MyCoins")) {
			Debug.LogWarning ("Mini Game 3 Adding Coins");
			int myTotalCoins = PlayerPrefs.GetInt ("MyCoins");
			myTotalCoins += Mathf.RoundToInt (GameScene.currentScoreNum / 1.6f);
			PlayerPrefs.SetInt ("MyCoins", myTotalCoins);
			PlayerPrefs.Save ();
		}
		
		bestNumber.text = "" + scoreNum;
		overTextValue = GameScene.overTextValue;
		overText.text = "" + overTextValue;
		
		btnSource = this.gameObject.AddComponent<AudioSource> ();
		btnSource.playOnAwake = false;
		btnSource.rolloffMode = AudioRolloffMode.Linear;
		btnSource.clip = btnClip;
		scoreUpdated = false;
	}
	
	// Update is called once per frame
	private void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			OnButtonHome ();
		}

		// While the name is unsaved, the field mirrors the keyboard text after a fixed prefix;
		// updates stop once the shown text reaches 25 characters.
		if (!scoreUpdated && keyboard != null && userName.text.Length < 25) {
			userName.text = "Cowboy  " + keyboard.text;
		}
	}
	
	private void AddScore ()
	{
		// Parses the score shown in the label, which Start set from GameScene.currentScoreNum.
		int currentScore = int.Parse (scoreNumber.text);
		// NEW HIGH SCORE
		for (int i = 1; i <= 10; i++) {
			// Unset slots read as 0, and >= places a tie above the older entry. E.g. score 50 with
			// slot 3 at 40: slots 10..4 take entries 9..3, dropping the old slot 10, then slot 3
			// gets 50.
			if (currentScore >= PlayerPrefs.GetInt (i + "MiniGame3_High_Score")) {
				for (int j = 10; j > i; j--) {
					PlayerPrefs.SetInt (j + "MiniGame3_High_Score", PlayerPrefs.GetInt (j - 1 + "MiniGame3_High_Score"));
					PlayerPrefs.SetString (j + "MiniGame3_User_Name", PlayerPrefs.GetString (j - 1 + "MiniGame3_User_Name"));
				}
				PlayerPrefs.SetInt (i + "MiniGame3_High_Score", currentScore);
				PlayerPrefs.SetString (i + "MiniGame3_User_Name", userName.text);
				PlayerPrefs.Save ();
				break;
			}
		}
	}

	public void OnButtonPlay ()
	{
		if (userName.text.Length == 6) {
			userName.text = "Unknown  Cowboy";
		}
		AddScore ();
		
		scoreUpdated = true;
		Application.LoadLevel (MiniGame3Scenes.MINI_GAME_3_LOADING_SCENE);
	}
	
	public void OnButtonHome ()
	{
		if (userName.text.Length == 6) {
			userName.text = "Unknown  Cowboy";
		}
		AddScore ();
		scoreUpdated = true;
		Application.LoadLevel (MiniGame3Scenes.MINI_GAME_3_MENU_SCENE);		
	}

	public void OnButtonShowKeyboard ()
	{
		keyboard = TouchScreenKeyboard.Open ("", TouchScreenKeyboardType.Default, false, false, false);	
	}

	public void ShowAdvertisement()
	{
		AdvertisementsManager.instance.ShowMiniGame3Interstitial();
	}
}
