/*
 * Runs the how-to-play screen: landscape, no screen sleep, a shared button sound, and a return to
 * the menu on the back button or Escape.
 */
using UnityEngine;

public class HowToScene : MonoBehaviour {

	public AudioClip btnClip;
	/// <summary>
	/// Static so other scripts can reach it; set anew in each Start.
	/// </summary>
	public static AudioSource btnSource;

	// Use this for initialization
	void Start () {

		Screen.orientation = ScreenOrientation.Landscape;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		btnSource = gameObject.AddComponent<AudioSource> ();
		btnSource.playOnAwake = false;
		btnSource.rolloffMode = AudioRolloffMode.Linear;
		btnSource.clip = btnClip;

	}

	//back to menu
	public void OnButtonBack() {

		Application.LoadLevel (MiniGame3Scenes.MINI_GAME_3_MENU_SCENE);

	}

	void Update() {

		//android
		if (Input.GetKeyDown (KeyCode.Escape)) {

			Application.LoadLevel (MiniGame3Scenes.MINI_GAME_3_MENU_SCENE);

		}

	}

}
