using UnityEngine;

public class MenuButtons : MonoBehaviour {

	private Color originalColor;
	public Color colorPushed = new Color(0.8f, 0.8f, 0.8f);
	//sound off
	private bool isSoundMuted;


	// Use this for initialization
	void Start () {

		if( PlayerPrefs.GetInt ("IsSoundMuted") == 1) {

			isSoundMuted = true;

		} else {

			isSoundMuted = false;

		}

		originalColor = gameObject.GetComponent<Renderer>().material.color;

	}
	
	// Update is called once per frame
	void Update () {

	}

	//returns button's originial color if mouse is not hovering it
	void OnMouseExit() {

		gameObject.GetComponent<Renderer>().material.color = originalColor;

	}

	//changes the button color
	void OnMouseDown() {

		gameObject.GetComponent<Renderer>().material.color = colorPushed;

	}

	void OnMouseUpAsButton() {}

	//loading page
	public void OnButton_Play() { 

		if ((Application.loadedLevelName).Equals (MiniGame3Scenes.MINI_GAME_3_MENU_SCENE)) {

			if (!isSoundMuted) {

				MenuScene.btnSource.Play ();

			}

		} else if ((Application.loadedLevelName).Equals (MiniGame3Scenes.MINI_GAME_3_GAMEOVER_SCENE)) {

			if (!isSoundMuted) {

				GameOverScene.btnSource.Play ();

			}

		} else {

			if (!isSoundMuted) {

				HowToScene.btnSource.Play ();

			}

		}

		Application.LoadLevel (MiniGame3Scenes.MINI_GAME_3_LOADING_SCENE);

	}

	//hoe to play scene
	public void OnButton_HotToPlay() {

		if (!isSoundMuted) {

			MenuScene.btnSource.Play ();

		}

		Application.LoadLevel (MiniGame3Scenes.MINI_GAME_3_HOWTO_SCENE);

	}
		
	//back to menu
	public void OnButton_Home() {

		Application.LoadLevel (MiniGame3Scenes.MINI_GAME_3_MENU_SCENE);

	}

}
