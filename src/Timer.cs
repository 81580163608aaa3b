/*
 * Drains a slider as a countdown, ending the game through poolScript when it runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	private float timeDecreasePerStep = 0.5f; //Time reduced each step
	private float points;

	public Slider slider;
	private float originalStep;
	private float TimerPerStep;
	// original timer value
	private float timerPerStep = 10;
	private float timer;
	private float scorepoints;
	private ScoreGUI score;
	private float maxTimerDecrease = 5;
	private float Step = 30;
	public GameObject gameOver;

	// Use this for initialization
	void Start ()
	{
		originalStep = Step;
		score = FindObjectOfType<ScoreGUI> ();
		timer = timerPerStep;
	}

	// Update is called once per frame
	void Update ()
	{
		if (timer > 0) {
			timer -= Time.deltaTime;
			scorepoints = score.score;
			// Every 30 points, at 30, 60, 90 and so on, the countdown refills and its length drops
			// by 0.5 while above 5: 10, 9.5, 9, down to 5.
			if (scorepoints >= Step) {
				Step += originalStep;
				if (timerPerStep > maxTimerDecrease) {
					timerPerStep -= timeDecreasePerStep;
				}
				timer = timerPerStep;

			}
			// The slider shows the fraction left; e.g. 4.75 of 9.5 is 0.5.
			slider.value = (timer / timerPerStep);
		} else {
			poolScript.instance.GameOverFunction ();
			gameOver.SetActive (true);
			Destroy (slider.gameObject);
			Destroy (gameObject);
		}
	}
}
