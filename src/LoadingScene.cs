/*
 * Shows the loading screen in landscape, then loads the game scene after a 0.7 second coroutine
 * delay.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {


	// Use this for initialization
	void Start () {

		Screen.orientation = ScreenOrientation.Landscape;

		StartCoroutine (startGame());

	}


	void Update () {


	}

	//start game delay
	IEnumerator startGame() {

		yield return new WaitForSeconds (0.7f);

		Application.LoadLevel (MiniGame3Scenes.MINI_GAME_3_GAME_SCENE);

	}
}
