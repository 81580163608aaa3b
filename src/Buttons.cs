/*
 * Handles on-screen buttons: arrows set the PlayerControl jump or slide flags when grounded, and
 * answer buttons check the pick against GameScene.currentAnswer, either flagging a new question or
 * ending the run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour
{
	private Color originalColor;
	public Color colorPushed = new Color (0.8f, 0.8f, 0.8f);
	private bool isSoundMuted;
	
	// Use this for initialization
	private void Start ()
	{
		// Mute is read once here, so toggling it mid-scene has no effect on these buttons.
		if (PlayerPrefs.GetInt ("IsSoundMuted") == 1) {
			isSoundMuted = true;
		} else {
			isSoundMuted = false;
		}
		// Captured so the exit and release handlers can restore the renderer's tint.
		originalColor = this.gameObject.GetComponent<Renderer> ().material.color;
	}
	
	// Update is called once per frame
	private void Update ()
	{
	
	}

	private void OnMouseExit ()
	{
		this.gameObject.GetComponent<Renderer> ().material.color = originalColor;
	}

	private void OnMouseUpAsButton ()
	{
		this.gameObject.GetComponent<Renderer> ().material.color = originalColor;
	}

	public void OnButton_DownArrow ()
	{
		if (!GameScene.playerDead) {
			if (PlayerControl.grounded) {
				PlayerControl.slide = true;
			}
		}
	}

	public void OnButton_UpArrow ()
	{
		if (!GameScene.playerDead) {
			if (PlayerControl.grounded) {
				PlayerControl.jump = true;			
			}
		}
	}

	public void OnButton_Answer1 ()
	{
		if (!GameScene.playerDead) {
			if (GameScene.currentAnswer == 1) {
				// GameScene.Update consumes this flag on its next frame, adding a point and
				// drawing a new question.
				GameScene.doChangeQuestion = true;
				if (!isSoundMuted) {
					GameScene.correctSource.Play ();
				}
			} else {
				// A wrong pick ends the run; GameScene.Update then loads the game over scene,
				// which shows this text.
				GameScene.playerDead = true;
				if (!isSoundMuted) {
					GameScene.wrongSource.Play ();
				}
				GameScene.overTextValue = "Incorrect!";
			}
		}
	}
	
	public void OnButton_Answer2 ()
	{
		if (!GameScene.playerDead) {
			if (GameScene.currentAnswer == 2) {
				GameScene.doChangeQuestion = true;
				if (!isSoundMuted) {
					GameScene.correctSource.Play ();
				}
			} else {
				GameScene.playerDead = true;
				if (!isSoundMuted) {
					GameScene.wrongSource.Play ();
				}
				GameScene.overTextValue = "Incorrect!";
			}
		}
	}
}
