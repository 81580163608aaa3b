/*
 * Switches the menu between the start and instructions panels and starts the game by hiding the
 * main panel, showing the slider and calling generator.BeginGame, which initializes the pool and
 * activates the timer.
 */
using UnityEngine;

public class MainPanelController : MonoBehaviour
{
	public GameObject mainPanel;
	public GameObject startPanel;
	public GameObject instructionsPanel;
	public GameObject slider;
	public GameObject exitPanel;

	// Use this for initialization
	void Start ()
	{
		startPanel.SetActive (true);
		instructionsPanel.SetActive (false);
		slider.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape leaves for the mini games scene from the start panel, or returns from
		// instructions; on other panels it does nothing.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (startPanel.activeSelf) {
				OnButton_Exit ();
			} else if (instructionsPanel.activeSelf) {
				OnButton_BackFromInstructions ();
			}
		}
	}

	public void OnButton_Instructions ()
	{
		startPanel.SetActive (false);
		instructionsPanel.SetActive (true);
	}

	public void OnButton_BackFromInstructions ()
	{
		instructionsPanel.SetActive (false);
		startPanel.SetActive (true);
	}


	public void OnButton_Exit ()
	{
		Application.LoadLevel(Scenes.MINI_GAMES_SCENE);
	}

	public void OnButton_Start ()
	{
		mainPanel.SetActive (false);
		slider.SetActive (true);
		generator.instance.BeginGame ();
	}



	public void OnButton_ExitNo ()
	{
		exitPanel.SetActive (false);
		startPanel.SetActive (true);
	}
}
