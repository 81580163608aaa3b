/*
 * Switches the mini-game's menu panels with SetActive, freezing or running play through
 * Time.timeScale and the game manager's isGamePaused flag, and keeps the sound setting. Start
 * reads the persistent EntryCounter to decide whether to force sound on or restore the saved
 * choice. It also skips the main menu when the scene was loaded by Restart. Restart, Home and
 * in-game exit all reload the same scene, differing in the isRestart value they leave and whether
 * the counter is incremented.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{	
	/// <summary>
	/// Static, so it keeps its value across scene reloads and the game manager's Update can read it
	/// without a reference.
	/// </summary>
	public static bool isSoundOn = true;
	public MiniGame4GameManager Game;
	[HideInInspector]
	[Header("Panels")]
	public GameObject MainScreenPanel;
	public GameObject InstructionsPanel;
	public GameObject IngameScreenPanel;
	public GameObject PauseScreenPanel;
	public GameObject EndScreenPanel;
	public GameObject HighScorePanel;
	
	private GameObject entCounter;
	private EntryCounterScript eScript;
	
	
	[Header("HighScore")]
	public Text highScoreValue;
	
	[Header("Buttons")]
	public Toggle toggleSoundBtn;
	
	
	private GameObject adsMana;
	/// <summary>
	/// Set by Restart just before the reload and cleared in Start once play begins, so only the
	/// scene loaded right after a restart skips the main menu.
	/// </summary>
	public static bool isRestart;
	public static bool isIngame;

	void Start ()
	{
		entCounter = GameObject.Find ("EntryCounter");
		eScript = entCounter.GetComponent<EntryCounterScript> ();
		
		//sound is on by default
		if (eScript.getCounter () == 0) {
			// A counter of zero means no restart or home reload since the counter object was
			// created, so sound is forced on and the saved choice is ignored.
			toggleSoundBtn.isOn = true;
			turnOnSound ();
		} 

		//if not, check if has key SoundOn
		else if (PlayerPrefs.HasKey ("SoundOn")) {
			//if 1, turn on
			if (PlayerPrefs.GetInt ("SoundOn") == 1) {
				toggleSoundBtn.isOn = true;
				turnOnSound ();
			} 
			//if 0, turn off
			else if (PlayerPrefs.GetInt ("SoundOn") == 0) {
				toggleSoundBtn.isOn = false;
				turnOffSound ();
			}
		} 

		//if not, sound is on by default
		else {
			toggleSoundBtn.isOn = true;
			turnOnSound ();
		}


		//do not show menu after restart
		if (isRestart == true) {
			OnButton_Play ();
			isRestart = false;
		}
	}

	//---menu manipulation---//
	//hide other panels, show current one.
	public void showMainPanel ()
	{
		// Freezes scaled time while the menu shows; showIngamePanel, the resume button and both
		// exit paths are what set it back to 1.
		Time.timeScale = 0f;
		
		IngameScreenPanel.SetActive (false);
		PauseScreenPanel.SetActive (false);
		EndScreenPanel.SetActive (false);
		
		MainScreenPanel.SetActive (true);
	}

	public void hideMainPanel ()
	{
		MainScreenPanel.SetActive (false);
	}

	public void showPausePanel ()
	{
		Time.timeScale = 0f; 
		Game.isGamePaused = true;
		PauseScreenPanel.SetActive (true);
		hideIngamePanel ();
	}

	public void showIngamePanel ()
	{
		Time.timeScale = 1f;
		
		isIngame = true;
		Game.isGamePaused = false;
		
		PauseScreenPanel.SetActive (false);
		MainScreenPanel.SetActive (false);
		IngameScreenPanel.SetActive (true);
		
	}

	public void hideIngamePanel ()
	{
		isIngame = false;
		IngameScreenPanel.SetActive (false);
	}

	public void showGameOverPanel ()
	{
		Time.timeScale = 0f;
		IngameScreenPanel.SetActive (false);
		EndScreenPanel.SetActive (true);
	}

	public void showInstructionsPanel ()
	{
		hideMainPanel ();
		InstructionsPanel.SetActive (true);
	}

	public void hideInstructionsPanel ()
	{
		InstructionsPanel.SetActive (false);
		showMainPanel ();
	}

	public void showHighScorePanel ()
	{

		int highScoreNumber;


		if (PlayerPrefs.HasKey ("bestScore")) {
			highScoreNumber = PlayerPrefs.GetInt ("bestScore");
		} else {
			highScoreNumber = 0;
		}

		hideMainPanel ();
		HighScorePanel.SetActive (true);
		// Shows 0 when no best score has been saved yet.
		highScoreValue.text = highScoreNumber.ToString ();
			
	}

	//return to main menu when back from high scores panel
	public void hideHighScorePanel()
	{
		HighScorePanel.SetActive (false);
		showMainPanel ();
	}

	//---button manipulation---//
	public void OnButton_Play ()
	{
		Game.resumeGame ();
		showIngamePanel ();
	}

	public void OnButton_HighScore ()
	{
		showHighScorePanel ();	
	}

	public void OnButton_Instructions ()
	{
		showInstructionsPanel ();
	}

	//return back to the mini-games lobby
	public void OnButton_Exit ()
	{
		// AudioListener.pause is global, so sound is switched back on before returning to the
		// lobby, which also rewrites the saved SoundOn value to 1.
		turnOnSound ();
		Time.timeScale = 1f;
		Application.LoadLevel (Scenes.MINI_GAMES_SCENE);
	}

	//toggle sound on/off
	public void turnOffSound()
	{		
		isSoundOn = false;
		AudioListener.pause = true;
		// Saving the choice lets Start restore it after a later reload.
		PlayerPrefs.SetInt ("SoundOn", 0);
	}

	public void turnOnSound()
	{
		isSoundOn = true;
		AudioListener.pause = false;
		PlayerPrefs.SetInt ("SoundOn", 1);
	}

	public void OnButton_Sound()
	{
		
		if (isSoundOn == true) {
			turnOffSound();	
		} else if (isSoundOn == false) {			
			turnOnSound();
		}
		
	}

	public void OnButton_Restart ()
	{
		isRestart = true;
		
		// A non-zero counter makes the next Start use the saved sound choice instead of forcing
		// sound on.
		eScript.incrementCounter ();
		
		DontDestroyOnLoad (GameObject.Find ("EntryCounter"));
	
		DontDestroyOnLoad (entCounter);

		// The advert is requested before the scene reload begins.
		AdvertisementsManager.instance.ShowMiniGame4Interstitial();

		Application.LoadLevel (Scenes.MINI_GAME_4);
	}
	
	public void OnButton_Home ()
	{
		
		isRestart = false;
		
		eScript.incrementCounter ();
		
		Application.LoadLevel (Scenes.MINI_GAME_4);
	}

	public void OnButton_InGamePause ()
	{
		Time.timeScale = 0f; 
		Game.isGamePaused = true;
		showPausePanel ();
	}
	
	public void OnButton_InGameResume ()
	{
		Time.timeScale = 1f; 
		Game.isGamePaused = false;
		showIngamePanel ();
	}

	//reload the mini-game
	public void OnButton_InGameExit ()
	{
		isRestart = false;
		
		Time.timeScale = 1f; 
		Application.LoadLevel (Scenes.MINI_GAME_4);
	}
}	
